/*
 * Keeps the auto-spin reel sound in step with the auto-spin start and end events and with free
 * spins. The sound stops when the Scatter state is entered and plays again when EndOfFreeSpins is
 * left, but only if auto spins are still active. Subscribe hooks the event aggregator and both
 * states, and Unsubscribe removes the same handlers.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.AutoSpinEvents;
using Monosyne.Fsm;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot276.Sounds
{
    internal class Slot276AutoSpinsSoundComponent : SlotComponent, IListener<End>, IListener<Start>
    {
        private readonly Slot276AutoSpinsSoundController _autoSpinsSoundController;
        private readonly BaseState _endOfFreeSpins;
        private readonly BaseState _scatterGame;
        private readonly IEventAggregator _eventAggregator;
        private readonly SlotStateListenerComponent _stateListener;

        public Slot276AutoSpinsSoundComponent(
            Slot276AutoSpinsSoundController autoSpinsSoundController,
            Core.BaseGame.GenericStateMachine.IGameStateMachine stm, 
            IEventAggregator eventAggregator,
            SlotStateListenerComponent stateListener)
        {
            _autoSpinsSoundController = autoSpinsSoundController;
            _eventAggregator = eventAggregator;
            _stateListener = stateListener;
            // Both states are fetched by name once, at construction.
            _scatterGame = stm.GetState<BaseState>("Scatter");
            _endOfFreeSpins = stm.GetState<BaseState>("EndOfFreeSpins");
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            // The sound is stopped as soon as Scatter is entered.
            _scatterGame.Entered += StartFeatureFreeSpins;
            // The sound resumes on leaving EndOfFreeSpins, not on entering it.
            _endOfFreeSpins.Exited += EndFreeSpins;
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            _scatterGame.Entered -= StartFeatureFreeSpins;
            _endOfFreeSpins.Exited -= EndFreeSpins;
            base.Unsubscribe();
        }

        private void StartFeatureFreeSpins()
        {
            _autoSpinsSoundController.StopSound();
        }

        private void EndFreeSpins()
        {
            // If free spins end in manual play, the sound stays stopped. Only active auto spins
            // restart it.
            if (_stateListener.IsAutoSpins)
            {
                _autoSpinsSoundController.Play();
            }
        }

        /// <summary>
        /// An auto-spin End event stops the sound whatever the current state.
        /// </summary>
        public void Handle(End e)
        {
            _autoSpinsSoundController.StopSound();
        }

        /// <summary>
        /// An auto-spin Start event plays the sound, with no state check.
        /// </summary>
        public void Handle(Start e)
        {
            _autoSpinsSoundController.Play();
        }
    }
}
