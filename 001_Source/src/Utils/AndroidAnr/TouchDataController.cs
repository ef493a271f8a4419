/*
 * Times a single touch. Configure stores an identifier and callback and starts a five-second
 * repeating timer, and each elapse passes the identifier to the callback until StopTimer runs.
 * Instances are reused through a pool, so Configure stops a running timer first and StopTimer
 * detaches the handler.
 */
using System;
using System.Timers;
using XLog;
using Timer = System.Timers.Timer;

namespace ZALVETIA.Android.Common.ANRs.Utils
{
    internal class TouchDataController : IDisposable
    {
        /// <summary>
        /// In milliseconds: 5 * 1000 = 5000.
        /// </summary>
        private const int AnrWaitTime = 5 * 1000;

        private readonly Logger _logger = LogManager.Default.GetLogger("TouchDataController");
        private readonly Timer _timer = new Timer(AnrWaitTime);

        private string _id;
        private Action<string> _callback;


        /// <summary>
        /// Raised on a thread-pool thread, not on the thread that called Configure.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            _logger.Info("TouchDebuggerListener - TouchData timer has elapsed, calling callback.");
            _callback.Invoke(_id);
        }

        public void Configure(string id, Action<string> callback)
        {
            // Stopping also removes the handler, so the subscription below is never doubled and
            // the callback fires once per elapse.
            if (_timer.Enabled)
            {
                StopTimer();
            }

            _id = id;
            _callback = callback;
            _timer.Elapsed += OnTimerElapsed;
            _timer.Start();
        }

        public void StopTimer()
        {
            _timer.Stop();
            _timer.Elapsed -= OnTimerElapsed;
        }

        public void Dispose()
        {
            StopTimer();
            _timer.Dispose();
        }
    }
}
