/*
 * Keeps the shared slot's spin state as a small state machine that only the spin state
 * aggregator's events move, and lets other code ask whether a spin may start. The constructor
 * subscribes to the aggregator and Dispose removes exactly the same handlers, so the two lists
 * must be changed together. Each state change is pushed to SpinStateChanged, and the free spins
 * flag raises its own start and end events. The auto spins, re-spins and win popup flags are set
 * from outside and are not changed here.
 */
using System;

namespace TelmeRia.Shared.SharedSlot.Environment
{
    /// <summary>The spin state of the shared slot's machine, moved by the machine's spin events, and the features it plays.</summary>
    public class SharedSlotSpinStateProvider : IDisposable
    {
        private readonly ISharedSlotSpinStateAggregator _spinStateAggregator;
        private bool _isFreeSpins;

        public event Action<SharedSlotSpinState> SpinStateChanged;
        public event Action FreeSpinsStarted;
        public event Action FreeSpinsEnded;

        /// <summary>
        /// Starts as SpinReady, so CanSpin is true before any aggregator event arrives.
        /// </summary>
        public SharedSlotSpinState CurrentState { get; private set; } = SharedSlotSpinState.SpinReady;

        public bool IsAutoSpins { get; set; }

        public bool IsRespins { get; set; }

        /// <summary>A win popup is coming for the last spin: no spin until it has been shown.</summary>
        public bool WaitForWinPopup { get; set; }

        public bool IsFreeSpins
        {
            get => _isFreeSpins;
            set
            {
                // Start and end events fire only on a real change: setting true twice raises
                // FreeSpinsStarted once.
                if (_isFreeSpins == value)
                {
                    return;
                }

                _isFreeSpins = value;
                if (value)
                {
                    FreeSpinsStarted?.Invoke();
                }
                else
                {
                    FreeSpinsEnded?.Invoke();
                }
            }
        }

        public SharedSlotSpinStateProvider(ISharedSlotSpinStateAggregator spinStateAggregator)
        {
            _spinStateAggregator = spinStateAggregator;

            _spinStateAggregator.ReelsStarted += OnReelsStarted;
            _spinStateAggregator.SpinRequestComplete += OnSpinRequestComplete;
            // Both the request completing and the reels being ready to stop lead to the same
            // SpinRequestFinished state.
            _spinStateAggregator.ReelsReadyToStop += OnSpinRequestComplete;
            _spinStateAggregator.ReelsStopped += OnReelsStopped;
            _spinStateAggregator.ReelsReadyToSpin += OnReelsReadyToSpin;
        }

        public bool CanSpin()
        {
            // A spin is allowed only in SpinReady with no pending win popup; for example, after
            // ReelsReadyToSpin but with WaitForWinPopup true, the answer is false.
            return CurrentState == SharedSlotSpinState.SpinReady && !WaitForWinPopup;
        }

        public void RefreshState()
        {
            // Re-sends the current state without changing it, so a listener added after the last
            // change can still get it.
            SpinStateChanged?.Invoke(CurrentState);
        }

        private void OnReelsStarted() => ChangeState(SharedSlotSpinState.SpinStarted);

        private void OnSpinRequestComplete() => ChangeState(SharedSlotSpinState.SpinRequestFinished);

        private void OnReelsStopped() => ChangeState(SharedSlotSpinState.SpinReelsStopped);

        private void OnReelsReadyToSpin() => ChangeState(SharedSlotSpinState.SpinReady);

        private void ChangeState(SharedSlotSpinState state)
        {
            // There is no check for an equal state, so every aggregator event notifies listeners
            // even when the state stays the same.
            CurrentState = state;
            SpinStateChanged?.Invoke(state);
        }

        public void Dispose()
        {
            _spinStateAggregator.ReelsStarted -= OnReelsStarted;
            _spinStateAggregator.SpinRequestComplete -= OnSpinRequestComplete;
            _spinStateAggregator.ReelsReadyToStop -= OnSpinRequestComplete;
            _spinStateAggregator.ReelsStopped -= OnReelsStopped;
            _spinStateAggregator.ReelsReadyToSpin -= OnReelsReadyToSpin;
        }
    }
}
