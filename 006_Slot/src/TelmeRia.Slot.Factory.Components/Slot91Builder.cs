/*
 * Assembles Slot91's components. After the shared setup it appends an extra wild component, the V3
 * start animation, the default icon draw order and Slot91's own action plan builder. Only then
 * does it remove the common wild activator; the other builders here remove it before adding.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot91;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.Components.StartSlot;

    public class Slot91Builder : CommonGameStateMachineBuilderNew<Slot91BuilderModule>
    {
        public Slot91Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .AddComponent<Slot91ExtraWildComponent>()
                .AddComponent<StartSlotAnimationV3Component>()
                .AddComponent<DefaultIconsDrawOrderComponent>()
                .AddComponent<Slot91ActionPlanBuilderComponent>()
            ;
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
        }
    }
}
