/*
 * Counts down to an optional UTC end date, ticking a GenericCountdown from IPulsePerSecond so the
 * update callback runs about once per second. Initialize unsubscribes first so repeated calls keep
 * a single handler, pushes the current TimeLeft immediately, builds the countdown and only then
 * resubscribes; Dispose unhooks the handler.
 */
namespace Slots.Common.Timer
{
    using Slots.Common.Utils;
    using System;

    public class GenericCountdownWrapper : IDisposable
    {
        private readonly IPulsePerSecond _framePulsePerSecond;
        private GenericCountdown _countdown;
        private Action<TimeSpan> _timerUpdatedAction;
        private Action _completedAction;

        public GenericCountdownWrapper(IPulsePerSecond framePulsePerSecond)
        {
            _framePulsePerSecond = framePulsePerSecond;
        }

        protected DateTime? EndDate { get; private set; }

        public TimeSpan TimeLeft => EndDate.HasValue ? EndDate.Value - DateTime.UtcNow : TimeSpan.Zero;

        public void Initialize(Action<TimeSpan> timerUpdatedAction, DateTime? endDate, Action completedAction = null)
        {
            _framePulsePerSecond.Pulsate -= OnPulsate;

            _countdown = null;

            _completedAction = completedAction;
            _timerUpdatedAction = timerUpdatedAction;
            EndDate = endDate;

            // Not null-conditional, so timerUpdatedAction must be non-null; GenericCountdown also
            // calls it directly for positive times.
            _timerUpdatedAction.Invoke(TimeLeft);

            InitializeTimer();

            _framePulsePerSecond.Pulsate += OnPulsate;
        }

        private void InitializeTimer()
        {
            _timerUpdatedAction?.Invoke(TimeLeft);
            _countdown = new GenericCountdown(() => TimeLeft, _timerUpdatedAction, () =>
            {
                // Clearing EndDate after the callback makes completedAction fire once per
                // Initialize; TimeLeft then stays zero.
                if (EndDate.HasValue && EndDate.Value <= DateTime.UtcNow)
                {
                    _completedAction?.Invoke();
                    EndDate = null;
                }
            });
        }

        public void Dispose()
        {
            _framePulsePerSecond.Pulsate -= OnPulsate;
        }

        private void OnPulsate()
        {
            _countdown?.Update();
        }
    }
}
