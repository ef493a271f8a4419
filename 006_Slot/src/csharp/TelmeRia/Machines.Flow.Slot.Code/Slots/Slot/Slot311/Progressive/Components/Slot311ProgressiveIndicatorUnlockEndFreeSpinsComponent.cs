/*
 * Returns the progressive indicator to its default state when the game state machine exits the
 * end-of-free-spins state. This undoes the dim applied by the scatter and free-spin recovery lock
 * components. It uses Exited rather than Entering, so the change comes after that state has
 * finished.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot311.Progressive.Indicator;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Components
{
    public class Slot311ProgressiveIndicatorUnlockEndFreeSpinsComponent : SlotComponent
    {
        private readonly Slot311ProgressiveIndicator _progressiveIndicator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot311ProgressiveIndicatorUnlockEndFreeSpinsComponent(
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
            _stateMachine.GetEndOfFreeSpins().Exited += OnEndFreeSpins;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetEndOfFreeSpins().Exited -= OnEndFreeSpins;
            base.Unsubscribe();
        }

        /// <summary>
        /// Default posts the "up" event to the indicator node.
        /// </summary>
        private void OnEndFreeSpins()
        {
            _progressiveIndicator.Default();
        }
    }
}
