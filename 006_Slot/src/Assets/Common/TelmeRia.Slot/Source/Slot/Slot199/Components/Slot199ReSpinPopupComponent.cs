/*
 * Turns respin events into popup requests. A respin start event requests the start popup, and a
 * finished icons transformation requests the end popup. Each request is sent through the event
 * aggregator with a fresh awaiter that already holds one reference. The handlers ignore the
 * incoming message contents.
 */
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    internal class Slot199ReSpinPopupComponent : ListenerSlotComponent,
        IListener<IconsTransformationFinishedEvent>,
        IListener<Events.RespinEvents.Start>
    {
        private void ShowReSpinEndPopup()
        {
            var awaiter = new Awaiter();
            // The reference is added before sending, so the awaiter already counts one holder when
            // a listener receives it.
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new Last(awaiter, 0, 0, 0));
        }
        
        private void ShowReSpinStartPopup()
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new Core.EventArgs.ReSpins.Start(awaiter, 0, 0));
        }

        public void Handle(IconsTransformationFinishedEvent message)
        {
            ShowReSpinEndPopup();
        }

        public void Handle(Events.RespinEvents.Start message)
        {
            ShowReSpinStartPopup();
        }
    }
}
