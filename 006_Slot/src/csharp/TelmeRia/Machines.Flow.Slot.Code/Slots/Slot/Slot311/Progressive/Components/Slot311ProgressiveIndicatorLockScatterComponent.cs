/*
 * Dims the progressive indicator each time the game state machine enters its scatter state. The
 * Entering handler is attached after the base subscription and detached before the base
 * unsubscription, the same order the other indicator components use.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressiveIndicatorLockScatterComponent : SlotComponent
    {
        private readonly Slot311ProgressiveIndicator _progressiveIndicator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311ProgressiveIndicatorLockScatterComponent(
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
            _stateMachine.GetScatter().Entering += OnScatter;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetScatter().Entering -= OnScatter;
            base.Unsubscribe();
        }

        /// <summary>
        /// Nothing in this component undoes the dim.
        /// Slot311ProgressiveIndicatorUnlockEndFreeSpinsComponent returns the indicator to its
        /// default state.
        /// </summary>
        private void OnScatter()
        {
            _progressiveIndicator.Lock();
        }
    }
}
