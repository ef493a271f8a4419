/*
 * Re-enables clicks on the progressive indicator button each time the game state machine enters
 * idle, unless autospins are running. It pairs with
 * Slot311ProgressiveIndicatorUnsubscribeOnSpinComponent: that component detaches the button when a
 * spin request starts, and this one attaches it again at idle.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressiveIndicatorSubscribeIdleComponent : SlotComponent
    {
        private readonly Slot311ProgressiveIndicatorButton _progressiveIndicator;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311ProgressiveIndicatorSubscribeIdleComponent(
            Slot311ProgressiveIndicatorButton progressiveIndicator,
            ISlotStateProvider slotStateProvider,
            IGameStateMachine<SpinResponse> stateMachine
        )
        {
            _progressiveIndicator = progressiveIndicator;
            _slotStateProvider = slotStateProvider;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetIdle().Entering += OnIdle;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetIdle().Entering -= OnIdle;
            base.Unsubscribe();
        }

        /// <summary>
        /// While IsAutospins is true the button is left detached.
        /// Slot311ProgressiveIndicatorSubscribeAfterAutoSpinsComponent attaches it once autospins
        /// stop.
        /// </summary>
        private void OnIdle()
        {
            if (!_slotStateProvider.IsAutospins)
                _progressiveIndicator.Subscribe();
        }
    }
}
