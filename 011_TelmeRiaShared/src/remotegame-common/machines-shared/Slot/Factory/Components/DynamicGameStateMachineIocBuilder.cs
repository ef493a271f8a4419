/*
 * Builds the common component set and then swaps BaseActionPlanBuilderComponent for four line
 * animation components: regular spin, bonus, scatter and free spin.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Shared.Slot.Factory.Components
{
    public class DynamicGameStateMachineIocBuilder<T> : CommonGameStateMachineBuilderNew<T>
        where T : DynamicGameStateMachineBuilderModule, new()
    {
        public DynamicGameStateMachineIocBuilder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // The removal must follow the base call, because that call is what adds
            // BaseActionPlanBuilderComponent.
            Bootstrapper
                .RemoveComponent<BaseActionPlanBuilderComponent>();
            Bootstrapper
                .AddComponent<RegularSpinAnimationComponent>()
                .AddComponent<BonusAnimationComponent>()
                .AddComponent<ScatterAnimationComponent>()
                .AddComponent<FreeSpinAnimationComponent>();
        }
    }
}
