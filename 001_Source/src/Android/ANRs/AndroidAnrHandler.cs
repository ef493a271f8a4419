/*
 * Sets up Android ANR monitoring when reporting is enabled in settings. It starts a watchdog
 * thread, and on each detected hang it may attach the tail of the in-memory client log, writes the
 * report to local storage and flushes logs. On initialization it also sends the reports found in
 * storage through the event-stream reporter, deleting each one after sending and raising an event
 * for it. That sending runs inline or on a pool thread, depending on settings. The watchdog is
 * stopped and unsubscribed when the activity's Destroyed event fires.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using BrivaRix.Android;
using ZALVETIA.Common.Analytics.ANRs;
using ZALVETIA.Common.Analytics.ANRs.Settings;
using Slots.Common;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Events;
using XLog;

namespace ZALVETIA.Android.Common.ANRs
{
    internal class AndroidAnrHandler : IListener<AndroidAnrSleepCheatEvent>
    {
        #region Private fields

        private readonly Logger _logger = LogManager.Default.GetLogger("AndroidAnrHandler");
        private readonly MainActivity _activity;
        private readonly EventStreamAnrReporter _anrReporter;
        private readonly AndroidAnrStorage _anrStorage;
        private readonly IAnrReportingSettings _settings;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Created in StartAnrMonitoring; stays null when settings disable reporting or when
        /// creating the watchdog throws.
        /// </summary>
        private AndroidAnrWatchDog _anrWatchDogThread;
        
        #endregion

        public AndroidAnrHandler(
            MainActivity activity, 
            IEventStream eventStream,
            IAnrReportingSettings anrReportingSettings,
            IEventAggregator eventAggregator)
        {
            _activity = activity;
            _anrStorage = new AndroidAnrStorage();
            _settings = anrReportingSettings;
            _eventAggregator = eventAggregator;
            
            // Read once per handler and passed to the reporter for every report it sends.
            var deviceModel = $"{Build.Manufacturer} {Build.Model}";
            _anrReporter = new EventStreamAnrReporter(eventStream, deviceModel);
            
            // Registration happens in the constructor, so sleep events reach this handler even if
            // Initialize returns early.
            _eventAggregator.AddListener(this);
        }

        #region Public protocol
        
        public void Initialize()
        {
            if(!_settings.IsEnabled)
                return;
            
            var sw =  Stopwatch.StartNew();

            _logger.Info("Initialize ANR monitoring.");
            // Monitoring starts before stored reports are sent, so the watchdog is already running
            // during a synchronous send. Each step catches its own exceptions, so a failure in one
            // does not stop the other.
            StartAnrMonitoring();
            RunAnrReportsSending();
            
            sw.Stop();
            _logger.Info($"Elapsed {sw.Elapsed.TotalMilliseconds:F3} ms to initialize anr monitoring.");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Raised from the watchdog's loop, so this runs on the watchdog thread. Exceptions are
        /// logged and swallowed here because letting one escape would end that loop.
        /// </summary>
        private void OnAppNotResponding(AndroidAnrModel anr)
        {
            try
            {
                var sw =  Stopwatch.StartNew();
                
                // The log is attached before writing so it is saved in the same file; the flush
                // after writing runs only when client logs are reported separately.
                AttachClientLogsIfNecessary(anr);
                _anrStorage.Write(anr);
                FlushClientLogsIfNecessary();
                
                sw.Stop();
                _logger.Info($"Elapsed {sw.Elapsed.TotalMilliseconds:F3} ms for writing anr reports.");
            }
            catch (Exception e)
            {
                _logger.Error("Error during saving ANR report.", e);
            }
        }
        
        private void StopThread()
        {
            _logger.Info("Stop ANR monitoring.");
            // Unsubscribing from Destroyed makes this a one-time stop. Disposing the watchdog sets
            // its disposed flag, which ends its loop at the next check.
            _activity.Destroyed -= StopThread;
            _anrWatchDogThread.AppNotResponding -= OnAppNotResponding;
            _anrWatchDogThread?.Dispose();
        }

        private void Sleep()
        {
            // does nothing as of now.
        }

        /// <summary>
        /// Calls to this method are dropped from builds without the DEBUG symbol, so only debug
        /// builds tell the watchdog to ignore hangs while a debugger is attached.
        /// </summary>
        [Conditional("DEBUG")]
        private static void ConditionalDisableAnrHandling(AndroidAnrWatchDog anrWatchDogThread)
        {
            anrWatchDogThread.SkipANRsDuringDebugging = true;
        }

        private void StartAnrMonitoring()
        {
            try
            {
                // TimeToWait becomes the watchdog's sleep per check: a hang is reported when the
                // main thread has not run a posted callback within that interval.
                _anrWatchDogThread = new AndroidAnrWatchDog(_settings.TimeToWait, _settings.UseDaemonThread);

                _activity.Destroyed += StopThread;
                _anrWatchDogThread.AppNotResponding += OnAppNotResponding;
                // Set before Start so the flag is in place before the loop's first check.
                ConditionalDisableAnrHandling(_anrWatchDogThread);

                _anrWatchDogThread.Start();
                _logger.Info("ANR monitoring started.");
            }
            catch (Exception e)
            {
                _logger.Error("Failed to start ANR monitoring.", e);
            }
        }

        private void AttachClientLogsIfNecessary(AnrModel anr)
        {
            if(!_settings.ShouldAttachClientLogsToAnr)
                return;

            int maxLogSize = _settings.AttachedClientLogsMaxSymbolsCount;
            // Flushes pending entries before the buffer's contents are read.
            LogManager.Default.Flush();
            // Configure is used only to reach the target list. The first in-memory buffer target
            // supplies the text, and nothing is attached when none is configured.
            LogManager.Default.Config.Configure(targetConfigs =>
            {
                var target =
                    targetConfigs.FirstOrDefault(c => c.Target is XLog.NET.Targets.InMemoryBufferTarget)
                        ?.Target as XLog.NET.Targets.InMemoryBufferTarget;
                
                if(target != null)
                {
                    var logContents = target.GetContents();
                    // Keeps only the newest characters. With a limit of 1000 and a 2500-character
                    // buffer, Substring(1500) keeps characters 1500 to 2499.
                    if (logContents.Length > maxLogSize) {
                        logContents = logContents.Substring(logContents.Length - maxLogSize);
                    }
                    anr.ClientLog = logContents;
                }
            });
        }

        private void FlushClientLogsIfNecessary()
        {
            if (!_settings.ShouldReportClientLogsSeparately)
                return;
            
            LogManager.Default.Flush();
        }

        private void SendAnrReports()
        {
            try
            {
                var sw =  Stopwatch.StartNew();
                
                // ReadAll yields lazily, so each file is read just before it is reported. An
                // exception stops the loop and leaves the current and remaining files in storage.
                var anrs = _anrStorage.ReadAll();
                foreach (var anr in anrs)
                {
                    _logger.Info(
                        $"Reporting and deleting ANR #{anr.OrdinalNumber} with id {anr.GetId()} from {anr.OccuredTime:G}.");

                    // Delete follows a successful report, so a report that fails to send stays on
                    // disk for the next Initialize.
                    _anrReporter.ReportAnr(anr);
                    _anrStorage.Delete(anr);
                    AnrReportingEventAggregator.SharedInstance.AnrOccurredInPreviousSession.Raise(anr);
                }
                
                sw.Stop();
                _logger.Info($"Elapsed {sw.Elapsed.TotalMilliseconds:F3} ms for sending anr reports.");
            }
            catch (Exception e)
            {
                _logger.Error("Failed to send ANR reports.", e);
            }
        }

        private void RunAnrReportsSending()
        {
            // On a pool thread the send runs alongside startup; otherwise Initialize blocks until
            // every stored report is processed.
            if (_settings.ShouldReportFromBackgroundThread)
            {
                Task.Run(SendAnrReports);
            }
            else
            {
                SendAnrReports();
            }
        }

        #endregion
        
        public void Handle(AndroidAnrSleepCheatEvent message) => Sleep();
    }
}
