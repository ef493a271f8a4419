/*
 * Runs a Java thread that checks whether the Android main thread keeps processing its message
 * queue. Each cycle posts a callback to the main looper and sleeps for the configured interval. If
 * the callback has not run when the sleep ends, a snapshot of all threads is raised through
 * AppNotResponding. After a report, no new one is raised until the main thread responds again. The
 * loop ends when the thread is disposed or interrupted.
 */
using Android.OS;
using System;
using System.Diagnostics;
using Java.Lang;
using XLog;
using Debug = Android.OS.Debug;
using Exception = System.Exception;
using Interlocked = System.Threading.Interlocked;

namespace ZALVETIA.Android.Common.ANRs
{
    internal class AndroidAnrWatchDog : Thread
    {
        #region Public events
        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check when
        /// nobody subscribes.
        /// </summary>
        public event Action<InterruptedException> SleepInterrupted = _ => { };
        public event Action<AndroidAnrModel> AppNotResponding = _ => { };
        #endregion

        public bool SkipANRsDuringDebugging { get; set; }

        #region Constructors
        public AndroidAnrWatchDog(TimeSpan sleepInterval, bool useDaemonThread)
        {
            // The int cast drops fractional milliseconds: 5000.7 ms becomes 5000.
            _timeoutIntervalMs = (int)sleepInterval.TotalMilliseconds;
            // Bound to the main looper, so posted callbacks run on the main thread.
            _mainThreadContext = new Handler(global::Android.OS.Looper.MainLooper);

            Name = "LantavexSlotAndroidAnrWatchDog";
            Daemon = useDaemonThread;
        }
        #endregion

        #region Thread implementation
        public override void Run()
        {
            try
            {
                _logger.Info("ANR monitoring started.");
                Loop();
            }
            catch (Exception e)
            {
                _logger.Error("Unexpected exception received.", e);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Read by the loop condition. The field is volatile so the watchdog thread sees a
            // change made from the thread that disposes it.
            _isDisposed = true;
            base.Dispose(disposing);
        }

        #region Private methods

        private void Loop()
        {
            var loopStopwatch = new Stopwatch();
            // Restarted only by the posted callback, so it measures time since the main thread
            // last ran one.
            var timeSinceLastResponseStopwatch = Stopwatch.StartNew();
            var iterationSleepIntervalMs = _timeoutIntervalMs;
            
            while(!_isDisposed && !IsInterrupted)
            {
                loopStopwatch.Restart();

                // Counts posted callbacks that have not run yet. During a hang it grows by one
                // each cycle, and it is only shown in the interrupt log.
                Interlocked.Increment(ref _queuedCallbacksCount);
                _mainThreadContext.Post(() =>
                {
                    _uiIsStillResponsive = true;
                    Interlocked.Decrement(ref _queuedCallbacksCount);
                    timeSinceLastResponseStopwatch.Restart();
                });

                try
                {
                    // An interrupt during the sleep raises SleepInterrupted and ends the loop.
                    Sleep(iterationSleepIntervalMs);
                }
                catch (InterruptedException e)
                {
                    _logger.Info($"Interrupted. Loop cycle took: {loopStopwatch.Elapsed.TotalMilliseconds:F1} ms. Time since last processed callback: {timeSinceLastResponseStopwatch.Elapsed.TotalSeconds:F2} sec. Queued callbacks: {Interlocked.Read(ref _queuedCallbacksCount)}.", e);
                    SleepInterrupted(e);
                    break;
                }
                
                // Clearing the flag means the next cycle needs a fresh callback to count as
                // responsive. Resetting the saved flag lets a later hang be reported.
                if (_uiIsStillResponsive)
                {
                    _isAnrDetectedAndSaved = false;
                    _uiIsStillResponsive = false;
                }
                else
                {
                    // One report per hang: later stuck cycles skip until a responsive cycle clears
                    // this flag.
                    if(_isAnrDetectedAndSaved)
                        continue;
                    
                    //  Here we are checking if the app is in Debug mode. In that case, we want to skip the ANR detection.
                    //  If the application is not responding but not crashed, on some devices like Motorola G52, Debug != null will be false
                    //  And the statements Debug.IsDebuggerConnected and Debug.WaitingForDebugger will be false even in debug mode
                    //  That's why we need to add the third condition to check if the debugger is attached.
                    if (SkipANRsDuringDebugging && (Debug.IsDebuggerConnected || Debug.WaitingForDebugger() || Debugger.IsAttached))
                    {
                        _logger.Warn($"ANR detected. But ignored because the debugger is connected. Loop cycle took: {loopStopwatch.Elapsed.TotalSeconds:F2} sec. Time since last processed callback: {timeSinceLastResponseStopwatch.Elapsed.TotalSeconds:F2} sec.");
                        // Skipped hangs do not set the saved flag, so the check repeats every
                        // cycle while the debugger stays attached.
                        continue;
                    }
                    
                    // Counts reported hangs in this watchdog's lifetime, starting at 1.
                    _anrsDetectedCount++;
                    // TimeWithoutResponse is time since the last processed callback and can span
                    // several cycles; LoopCycleTime covers only the current cycle.
                    var anr = AndroidAnrModel.Create(timeSinceLastResponseStopwatch.Elapsed, loopStopwatch.Elapsed, _anrsDetectedCount);
                    
                    _logger.Warn($"ANR detected. No response for {anr.TimeWithoutResponse.TotalSeconds:F2} sec. ANR #{anr.OrdinalNumber}. ANR id: {anr.GetId()}. Loop cycle took: {loopStopwatch.Elapsed.TotalSeconds:F2} sec.");
                    // Subscribers run on this thread before the flag is set; the handler writes
                    // the report to storage here.
                    AppNotResponding(anr);
                    _isAnrDetectedAndSaved = true;
                }
            }
        }
        #endregion

        #region Private fields
        private readonly Logger _logger = LogManager.Default.GetLogger("AndroidAnrWatchDog");
        private readonly int _timeoutIntervalMs;
        private readonly Handler _mainThreadContext;
        private long _queuedCallbacksCount;
        private int _anrsDetectedCount;
        private bool _isAnrDetectedAndSaved;
        private volatile bool _uiIsStillResponsive;

        private volatile bool _isDisposed;
#endregion
    }
}
