/*
 * Adjusts the free-spin footer messages inherited from the Slot252 sender: the shown count is one
 * lower, the multiplier is shown one higher, and no win message is sent on the last free spin.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.Slot.Slot252.Footer;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot305.Footer
{
    internal class Slot305FooterEventSenderComponent : Slot252FooterEventSenderComponent
    {
        /// <summary>
        /// Built here rather than injected; it decides only whether a spin pair is the final free
        /// spin.
        /// </summary>
        private readonly IActivityFreeSpinsDetector _detector = new FreeSpinsActivityEngineDetector();

        public Slot305FooterEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator) 
            : base(stateMachine, eventAggregator)
        {
        }

        protected override void SendUpdateFreeSpinsCount(SpinResponse current, SpinResponse previous)
        {
            // Example: 5 entries in FreeSpins with IncreasingFreeSpinMultiplier 0 are sent as
            // count 4 and multiplier 1.
            _eventAggregator.SendMessage(new UpdateCount(current.FreeSpins.Count - 1, current.TotalFreeSpins, current.IncreasingFreeSpinMultiplier + 1));
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // On the last free spin the base win message is skipped entirely.
            if (_detector.IsLastFreeSpin(current, previous))
                return;

            base.SendWinMessage(current, previous);
        }
    }
}
