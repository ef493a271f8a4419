/*
 * Builds Slot84's components from the shared builder. It removes the common wild activator and
 * appends a start-game requester, a respin recovery popup, a simple multiplier and the action
 * decorator from the Slot57 namespace.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot57;
    using TelmeRia.Slot.SlotCommon;
    using TelmeRia.Slot.Components;

    public class Slot84Builder : CommonGameStateMachineBuilderNew<Slot84BuilderModule>
    {
        public Slot84Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Placed after the base call so the removal sees what the base setup added.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper
                .AddComponent<StartGameRequestorComponent>()
                .AddComponent<RespinRecoveryPopupComponent>()
                .AddComponent<SimpleMultiplierComponent>()
                .AddComponent<Slot57ActionDecoratorComponent>()
            ;
        }
    }
}
