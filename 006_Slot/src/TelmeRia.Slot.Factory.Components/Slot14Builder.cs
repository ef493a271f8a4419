/*
 * Builds machine 14's component set on the dynamic game state machine base. After the base
 * registrations it drops the shared popup event sender, then chains in a free spins background
 * sound, the paytable popup and the out of coins component.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot14;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Utils;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot14Builder : DynamicGameStateMachineIocBuilder<BootstrapperModules.Slot14BuilderModule>
    {
        public Slot14Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This method never adds the popup event sender, so it comes from the base
            // registrations. The full namespace selects the Shared type of that name.
            Bootstrapper.RemoveComponent<TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>();

            Bootstrapper.AddComponent<SlotCommon.AlternativeCustomFreeSpinsBgSoundComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<OutOfCoinsComponent>();
        }
    }
}
