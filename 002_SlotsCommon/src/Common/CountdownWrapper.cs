/*
 * Drives a Countdown from the engine's per-frame pulse toward an optional UTC end date. The
 * constructor subscribes to IFramePulse at once, so frames reach the countdown only after
 * Initialize has built one, and Dispose must be called to unhook the handler. Initialize may be
 * called again to retarget; it replaces the countdown, both callbacks and the end date.
 */
using System;

namespace Slots.Common.Timer
{
    using Slots.Common.Utils;
    using Monosyne;

    public class CountdownWrapper : IDisposable
    {
        private Countdown _countdown;
        private readonly IFramePulse _framePulse;
        private Action<TimeSpan> _timerUpdatedAction;
        private Action _completedAction;

        /// <summary>
        /// Null means there is no target, and TimeLeft then reports zero.
        /// </summary>
        protected DateTime? EndDate { get; private set; }

        public long ThrottlingInterval
        {
            get => _countdown.ThrottlingInterval;
            set => _countdown.ThrottlingInterval = value;
        }

        public TimeSpan TimeLeft => EndDate.HasValue ? EndDate.Value - DateTime.UtcNow : TimeSpan.Zero;

        public CountdownWrapper(IFramePulse framePulse)
        {
            _framePulse = framePulse;
            _framePulse.FramePulsate += FramePulseOnFramePulsate;
        }

        public void Initialize(Action<TimeSpan> timerUpdatedAction, DateTime? endDate, Action completedAction = null)
        {
            _countdown = null;

            _completedAction = completedAction;
            _timerUpdatedAction = timerUpdatedAction;
            EndDate = endDate;

            InitializeTimer();
        }

        private void InitializeTimer()
        {
            _countdown = new Countdown(() => TimeLeft, _timerUpdatedAction, () =>
            {
                // Rechecking the end date and clearing it afterwards makes completedAction run
                // once per Initialize; later frames see TimeLeft as zero.
                if (EndDate.HasValue && EndDate.Value <= DateTime.UtcNow)
                {
                    _completedAction?.Invoke();
                    EndDate = null;
                }
            });
        }

        public void Dispose()
        {
            _framePulse.FramePulsate -= FramePulseOnFramePulsate;
        }

        private void FramePulseOnFramePulsate(float f)
        {
            _countdown?.Update();
        }
    }
}
