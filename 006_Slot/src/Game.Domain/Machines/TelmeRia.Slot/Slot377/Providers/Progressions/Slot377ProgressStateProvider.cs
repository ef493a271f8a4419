/*
 * Tracks the bowl progression's checkpoints for slot 377 from the start-game response and the spin
 * responses. UpdateStartGameStates loads the checkpoint list from the start-game state. The
 * previous state comes from the previous spin's update, falling back to the start-game state. The
 * next state comes from the current spin's update, or from the start-game state before any spin.
 * CheckPointReached, CurrentIndex and GetNextIndex compare these states by their position in the
 * checkpoint list, so a state that isn't exactly one of its values counts as no checkpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Shared.Maas.Model.Progress;

namespace TelmeRia.Slot.Slot.Slot377.Providers.Progressions
{
    public class Slot377ProgressStateProvider : ISlot377ProgressStateProvider
    {
        /// <summary>
        /// Key of the bowl entry in both the start-game progress state and the spins' progress
        /// updates.
        /// </summary>
        private const string BowlProgression = "bowlProgression";
        private const int InvalidIndex = -1;

        private readonly IResponseProvider<Slot377MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;

        private int _potCurrentState;
        public int CurrentIndex
        {
            get { return _threshold.IndexOf(GetPreviousState()); }
        }

        /// <summary>
        /// Checkpoint values in order. The list is empty until UpdateStartGameStates finds a bowl
        /// state, and while it is empty every IndexOf gives -1.
        /// </summary>
        private List<double> _threshold = new();

        public Slot377ProgressStateProvider(IResponseProvider<Slot377MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot377MaasSpinModel> responseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
        }

        public bool CheckPointReached()
        {
            var fromState = _threshold.IndexOf(GetPreviousState());
            var toState = GetNextState();
            var toIndex = _threshold.IndexOf(toState);

            // Example: with checkpoints [10, 20, 30], a previous state of 10 (index 0) and a next
            // state of 20 (index 1) give true. A next state of 25 isn't in the list and gives
            // false. A previous state of -1 has index -1, so landing on any checkpoint counts as
            // reached.
            return toIndex != InvalidIndex && toIndex > fromState;
        }

        public int GetNextIndex()
        {
            _potCurrentState = GetNextState();
            return _threshold.IndexOf(_potCurrentState);
        }

        public void UpdateStartGameStates()
        {
            if (_startGameResponseProvider.Current.ProgressState is not null &&
                _startGameResponseProvider.Current.ProgressState.TryGet(BowlProgression, out MaasProgressStateItem pot))
            {
                _threshold = pot.CheckPointList;
                // The highest passed checkpoint, or 0 when none were passed. Convert.ToInt16
                // throws OverflowException for a value beyond the Int16 range.
                _potCurrentState = pot.PassedCheckPoints.IsNullOrEmpty()
                        ? 0
                        : Convert.ToInt16(pot.PassedCheckPoints.Max());
            }
        }

        private int GetNextState()
        {
            // The start-game state is used as the next state only while there is no current spin
            // response.
            if (_responseProvider.Current is null && _startGameResponseProvider.Current.ProgressState is not null && _startGameResponseProvider.Current.ProgressState.TryGet(BowlProgression, out MaasProgressStateItem pot))
            {
                return pot.PassedCheckPoints.IsNullOrEmpty()
                    ? 0
                    : Convert.ToInt16(pot.PassedCheckPoints.Max());
            }

            if (_responseProvider.Current?.ProgressUpdate?.Items is not null && _responseProvider.Current.ProgressUpdate.Items.TryGetValue(BowlProgression, out MaasProgressUpdateItem update))
            {
                return update.CheckPointsTotal.IsNullOrEmpty()
                    ? 0
                    : Convert.ToInt16(update.CheckPointsTotal.Max());
            }

            return InvalidIndex;
        }

        private int GetPreviousState()
        {
            // A previous spin that carried no progress update at all yields -1 rather than the
            // start-game state.
            if (_responseProvider.Previous is not null && _responseProvider.Previous.ProgressUpdate is null) return InvalidIndex;

            if (_responseProvider.Previous?.ProgressUpdate?.Items is not null &&
                _responseProvider.Previous.ProgressUpdate.Items.TryGetValue(BowlProgression, out MaasProgressUpdateItem update))
            {
                // Unlike the start-game branch, an empty CheckPointsTotal gives -1 here, not 0.
                return update.CheckPointsTotal.IsNullOrEmpty()
                    ? InvalidIndex
                    : Convert.ToInt16(update.CheckPointsTotal.Max());
            }

            if (_startGameResponseProvider.Current.ProgressState is not null &&
                _startGameResponseProvider.Current.ProgressState.TryGet(BowlProgression, out MaasProgressStateItem pot))
            {
                return pot.PassedCheckPoints.IsNullOrEmpty()
                    ? 0
                    : Convert.ToInt16(pot.PassedCheckPoints.Max());
            }

            return InvalidIndex;
        }
    }
}
