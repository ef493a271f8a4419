/*
 * Adapts the common state-machine builder's set for slot 77. It removes the common wild activator
 * and reorders the footer pair. It then inserts a chain of components, a fast-cash component, a
 * welcome sound and an icon draw order, after the popup event sender, and an icon model component
 * after the default icon model.
 */
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot77;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot77Builder : CommonGameStateMachineBuilderNew<Slot77BuilderModule>
    {
        public Slot77Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // In each of the next two calls the second type argument is the first type of the call
            // before, so the three inserts form a chain and must run in this order.
            Bootstrapper.InsertAfter<JekyllsJackpotFastCashComponent, PopupEventSenderComponent>();
            Bootstrapper.InsertAfter<WelcomeSoundComponent, JekyllsJackpotFastCashComponent>();
            Bootstrapper.InsertAfter<JekyllsJackpotIconsDrawOrderComponent, WelcomeSoundComponent>();
            Bootstrapper.InsertAfter<JekyllsJackpotIconModelComponent, DefaultIconModelComponent>();
        }
    }
}
