/*
 * Polls a time-source delegate on each Update call, forwarding positive times to an update
 * callback and calling the completion callback once when the time reaches zero or below.
 * Completion is re-armed whenever the source reports positive time again.
 */
namespace Slots.Common.Timer
{
    using Slots.Common.Utils;
    using System;

    /// <summary>
    /// you can update generic time (timespan) here
    /// </summary>
    public class GenericCountdown
    {

        private readonly Func<TimeSpan> _getTime;
        private readonly Action<TimeSpan> _update;
        private readonly Action _completed;

        private bool _completedCalled;

        public GenericCountdown(Func<TimeSpan> getTime, Action<TimeSpan> update, Action completed = null)
        {
            _getTime = getTime;
            _update = update;
            _completed = completed;
        }

        public void Update()
        {
            var time = _getTime();
            if (time.Ticks > 0)
            {
                _completedCalled = false;
                _update(time);
            }
            else
            {
                if (_completed != null && !_completedCalled)
                {
                    _completedCalled = true;
                    _completed();
                }
            }
        }

    }

    public static class GenericCountdownSeparatorExtension
    {
        public static bool ShouldShowTimerSeparators(this TimeSpan timeSpan)
        {
            // Uses the seconds component, so the result flips each second: 1:04 gives true, 1:05
            // gives false.
            return timeSpan.Seconds % 2 == 0;
        }
    }
}
