/*
 * A stopwatch profiler whose log lines carry both total elapsed milliseconds and milliseconds
 * since the previous LogTime. Restart and Reset also zero the since-last baseline.
 */
using System.Diagnostics;

namespace Slots.Common.DeveloperTools
{
    public class PerformanceMeasure
    {
        private readonly Stopwatch _clock;
        private int _last;

        public PerformanceMeasure()
        {
            _clock = new Stopwatch();
        }

        public void Start()
        {
            WriteLine("!PROFILER! START");
            _clock.Start();
        }

        public void Stop()
        {
            WriteLine("!PROFILER! STOP");
            _clock.Stop();
        }

        public void Restart()
        {
            WriteLine("!PROFILER! RESTART");
            _last = 0;
            _clock.Restart();
        }

        public void Reset()
        {
            WriteLine("!PROFILER! RESET");
            _last = 0;
            _clock.Reset();
        }

        /// <summary>
        /// The Conditional attribute strips calls to this method, including argument evaluation,
        /// unless DEV_BUILD is defined.
        /// </summary>
        [Conditional("DEV_BUILD")]
        public void LogTime(string message, params object[] args)
        {
            var time = _clock.ElapsedMilliseconds;
            // For example, a previous log at 120 ms and now 350 ms gives diff 230. After Restart
            // or Reset, the first diff equals the total.
            var diff = time - _last;
            _last = (int) time;

            // The message is a composite format string, so literal braces must be doubled or
            // string.Format throws.
            var logMessage = $"!PROFILER! {time}ms, {diff}ms, {string.Format(message, args)}";
            WriteLine(logMessage);
        }

        private void WriteLine(string message)
        {
        }
    }
}
