/*
 * A one-shot millisecond timer built on Task.Delay with cancellation. Start records the expected
 * end time, awaits the delay, then clears IsRunning before raising Elapsed, so an Elapsed handler
 * can call Start again. Stop and ResetTo cancel a pending wait, and the cancellation exception is
 * swallowed, so a cancelled wait ends without raising Elapsed.
 */
namespace Slots.Common.Timer
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class DelayTimer
    {
        private CancellationTokenSource cancellationTokenSource;
        private int delay;
        private DateTime _endDate = DateTime.UtcNow;

        public bool IsRunning { get; private set; }

        /// <summary>
        /// Time in milliseconds left to elapsed event 
        /// </summary>
        public double Left
        {
            get
            {
                var result = (_endDate - DateTime.UtcNow).TotalMilliseconds;
                // Clamped so a finished or never-started timer reads 0; with delay 500 started now
                // it falls from about 500 to 0.
                return result < 0 ? 0 : result;
            }
        }

        public event Action Elapsed;

        public DelayTimer(int delay)
        {
            this.delay = delay;
        }

        public async void Start()
        {
            // A second Start while running, or a negative delay, is ignored.
            if (IsRunning || delay < 0)
            {
                return;
            }

            IsRunning = true;
            _endDate = DateTime.UtcNow.AddMilliseconds(delay);
            cancellationTokenSource = new CancellationTokenSource();
            try
            {
                await Task.Delay(delay, cancellationTokenSource.Token);
                Stop();
                Elapsed?.Invoke();
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Stop()
        {
            if (IsRunning)
            {
                IsRunning = false;
                cancellationTokenSource.Cancel();
            }
        }

        public void ResetTo(int delay)
        {
            Stop();
            // The new delay takes effect on the next Start; ResetTo does not start the timer.
            this.delay = delay;
        }

        public void Dispose()
        {
            Stop();
            cancellationTokenSource?.Dispose();
        }
    }
}
