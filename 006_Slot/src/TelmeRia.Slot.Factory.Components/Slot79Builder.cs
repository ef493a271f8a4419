/*
 * Extends the dynamic, container-backed builder for Slot79. After the shared setup it drops
 * CommonWildActivatorComponent and appends Slot79's icon update, tooltip and draw order components
 * plus a start-slot popup.
 */
namespace TelmeRia.Slot.Factory.Components
{
    using Shared.Slot.Factory.Components;
    using TelmeRia.Slot.BootstrapperModules;
    using TelmeRia.Slot.EnvironmentComponents;
    using TelmeRia.Slot.Slot.Slot79;
    using TelmeRia.Slot.SlotCommon;

    public class Slot79Builder : DynamicGameStateMachineIocBuilder<Slot79BuilderModule>
    {
        public Slot79Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Done after the base call so it applies to the list the base setup produced.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper
                .AddComponent<Slot79DynamicIconUpdateComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<Slot79TooltipComponent>()
                .AddComponent<Slot79DrawOrderComponent>()
            ;
        }
    }
}
