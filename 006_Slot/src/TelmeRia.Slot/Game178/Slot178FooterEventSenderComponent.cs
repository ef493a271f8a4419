/*
 * Suppresses the footer win message while a respin round is active, except on the first respin;
 * outside respins the base class sends it as usual.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using TelmeRia.Slot.Slot.Slot137.Footer;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot178
{
    internal class Slot178FooterEventSenderComponent : Slot137FooterEventSenderComponent
    {
        private readonly IActivityReSpinDetector _detector;

        public Slot178FooterEventSenderComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IActivityReSpinDetector detector)
            : base(stateMachine)
        {
            _detector = detector;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The message goes through when no respin is active, or when this is the first respin.
            if (_detector.IsActive(current.ViewReels, current, previous) && !_detector.IsFirstReSpin(current, previous))
            {
                return;
            }

            base.SendWinMessage(current, previous);
        }
    }
}
