/*
 * Counts down a machine feature's remaining time on a one-shot thread-pool timer; Start restarts
 * the countdown, and Stop or Dispose cancels it.
 */
using System;
using System.Threading;

namespace Slots.Common.MachinePurchase.Expiration
{
    /// <summary>
    /// Raises <see cref="Expired"/> once the state's remaining time has passed since <see cref="Start"/>.
    /// </summary>
    public class MachineFeatureStateTimer : IDisposable
    {
        private System.Threading.Timer _timer;

        public MachineFeatureStateTimer(MachineFeatureUserState state)
        {
            State = state;
        }

        public event Action<MachineFeatureUserState> Expired;

        public MachineFeatureUserState State { get; }

        public void Start()
        {
            Stop();
            // Negative remaining time is clamped to zero, so an expired state fires at once; the
            // callback stops the timer before it raises Expired.
            _timer = new System.Threading.Timer(_ => { Stop(); Expired?.Invoke(State); }, null,
                TimeSpan.FromMilliseconds(Math.Max(0, State.RemainingMillis)), Timeout.InfiniteTimeSpan);
        }

        public void Stop()
        {
            // Exchange hands the timer to only one caller, so a racing callback and Stop never
            // dispose the same timer twice.
            Interlocked.Exchange(ref _timer, null)?.Dispose();
        }

        public void Dispose() => Stop();
    }
}
