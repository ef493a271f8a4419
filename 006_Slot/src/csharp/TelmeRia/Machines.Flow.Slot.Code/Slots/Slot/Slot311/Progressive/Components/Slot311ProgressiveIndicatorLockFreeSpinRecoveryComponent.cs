/*
 * Dims the progressive indicator whenever the game state machine enters free-spin recovery. The
 * handler is attached to the recovery state's Entering event in Subscribe and detached in
 * Unsubscribe, so it acts only while the component is subscribed.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressiveIndicatorLockFreeSpinRecoveryComponent : SlotComponent
    {
        private readonly Slot311ProgressiveIndicator _progressiveIndicator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311ProgressiveIndicatorLockFreeSpinRecoveryComponent(
            Slot311ProgressiveIndicator progressiveIndicator,
            IGameStateMachine<SpinResponse> stateMachine
        )
        {
            _progressiveIndicator = progressiveIndicator;
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetFreeSpinRecovery().Entering += OnFreeSpinRecovery;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetFreeSpinRecovery().Entering -= OnFreeSpinRecovery;
            base.Unsubscribe();
        }

        /// <summary>
        /// Lock posts the "dim" event to the indicator node.
        /// Slot311ProgressiveIndicatorUnlockEndFreeSpinsComponent restores the default state when
        /// the end-of-free-spins state exits.
        /// </summary>
        private void OnFreeSpinRecovery()
        {
            _progressiveIndicator.Lock();
        }
    }
}
