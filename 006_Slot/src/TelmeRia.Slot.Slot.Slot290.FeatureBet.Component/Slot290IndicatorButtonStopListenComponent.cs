/*
 * Stops listening to the feature-bet indicator button whenever the state machine enters its
 * make-request state, so clicks from then on are not forwarded as presses. Listening resumes
 * through the idle and auto-spin End components.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet.Component
{
    public class Slot290IndicatorButtonStopListenComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlot290FeatureBetIndicatorButtonListener _buttonListenerListener;

        public Slot290IndicatorButtonStopListenComponent(IGameStateMachine<SpinResponse> stateMachine, ISlot290FeatureBetIndicatorButtonListener buttonListenerListener)
        {
            _stateMachine = stateMachine;
            _buttonListenerListener = buttonListenerListener;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetMakeRequest().Entering += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetMakeRequest().Entering -= OnMakeRequest;
            base.Unsubscribe();
        }

        private void OnMakeRequest()
        {
            // Detaching is unconditional, and the button resets its flag so a later ListenButton
            // attaches again.
            _buttonListenerListener.StopListenButton();
        }
    }
}
