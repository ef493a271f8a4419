/*
 * Builds Slot99's components from the shared builder. After the base setup it drops the common
 * wild activator and appends four components. The list is close to Slot84's, but it has a
 * start-slot animation in place of the multiplier, and its first two additions come in swapped
 * order.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot57;
    using TelmeRia.Slot.SlotCommon;

    public class Slot99Builder : CommonGameStateMachineBuilderNew<Slot99BuilderModule>
    {
        public Slot99Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper
                .AddComponent<RespinRecoveryPopupComponent>()
                .AddComponent<StartGameRequestorComponent>()
                .AddComponent<StartSlotAnimationComponent>()
                .AddComponent<Slot57ActionDecoratorComponent>()
            ;
        }
    }
}
