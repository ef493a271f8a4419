/*
 * Detaches the progressive indicator button's click handling whenever the game state machine
 * enters the make-request state. From the start of a spin request, clicks on the indicator
 * therefore raise no Clicked event. The idle and after-autospins components attach the button
 * again.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressiveIndicatorUnsubscribeOnSpinComponent : SlotComponent
    {
        private readonly Slot311ProgressiveIndicatorButton _progressiveIndicator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311ProgressiveIndicatorUnsubscribeOnSpinComponent(
            Slot311ProgressiveIndicatorButton progressiveIndicator,
            IGameStateMachine<SpinResponse> stateMachine
        )
        {
            _progressiveIndicator = progressiveIndicator;
            _stateMachine = stateMachine;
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

        /// <summary>
        /// Unsubscribe also clears the button's subscribed flag, which lets a later Subscribe
        /// attach the handler again.
        /// </summary>
        private void OnMakeRequest()
        {
            _progressiveIndicator.Unsubscribe();
        }
    }
}
