/*
 * Starts listening to the feature-bet indicator button each time the state machine enters idle,
 * except while auto-spins run; the auto-spin End handler covers that case. The handler is attached
 * in Subscribe and detached in Unsubscribe, so idle entries outside that window are ignored.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet.Component
{
    public class Slot290IndicatorButtonListenComponent : SlotComponent
    {
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlot290FeatureBetIndicatorButtonListener _buttonListener;

        public Slot290IndicatorButtonListenComponent(ISlotStateProvider slotStateProvider, IGameStateMachine<SpinResponse> stateMachine, ISlot290FeatureBetIndicatorButtonListener buttonListener)
        {
            _slotStateProvider = slotStateProvider;
            _stateMachine = stateMachine;
            _buttonListener = buttonListener;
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

        private void OnIdle()
        {
            // Repeated idle entries are harmless, because ListenButton attaches its click handler
            // only once until StopListenButton is called.
            if (_slotStateProvider.IsAutospins == false)
            {
                _buttonListener.ListenButton();
            }
        }
    }
}
