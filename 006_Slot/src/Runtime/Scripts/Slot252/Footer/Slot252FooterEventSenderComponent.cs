/*
 * Reuses the Slot137 footer sender but sends no win message while a respin activity is detected,
 * so the footer hears only about wins outside respins.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot137.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot252.Footer
{
    internal class Slot252FooterEventSenderComponent : Slot137FooterEventSenderComponent
    {
        protected readonly IEventAggregator _eventAggregator;
        private readonly IActivityReSpinDetector _respinDetector = new ReSpinsActivityEngineDetector();

        public Slot252FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine,
            IEventAggregator eventAggregator)
            : base(stateMachine)
        {
            _eventAggregator = eventAggregator;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The detector is given null as its first argument and decides from the current and
            // previous responses alone; an active respin ends the method before any message is
            // sent.
            if (_respinDetector.IsActive(null, current, previous))
            {
                return;
            }

            _eventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount, current.FreeSpinsAmount));
        }
    }
}
