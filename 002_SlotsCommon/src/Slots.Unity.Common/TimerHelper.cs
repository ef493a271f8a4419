/*
 * Process-wide holder of the timer provider; Provider stays null until Initialize runs.
 */
namespace Slots.Common
{
    public static class TimerHelper
    {
        public static void Initialize(ITimerProvider timerProvider)
        {
            Provider = timerProvider;
        }

        public static ITimerProvider Provider { get; private set; }
    }
}
