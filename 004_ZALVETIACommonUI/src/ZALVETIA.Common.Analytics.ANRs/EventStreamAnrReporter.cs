using System;
using System.Globalization;
using System.Linq;

using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;

namespace ZALVETIA.Common.Analytics.ANRs
{
    /// <summary>
    /// Reports an ANR to the event stream (anr_log): its id and number, when and after how long without an
    /// answer it happened, the main thread's stack trace (and a hash of it, to group the same ANRs), the threads,
    /// the device and the client log attached to it.
    /// </summary>
    public class EventStreamAnrReporter
    {
        private readonly IEventStream _eventStream;
        private readonly string _deviceModel;

        public EventStreamAnrReporter(IEventStream eventStream, string deviceModel)
        {
            _eventStream = eventStream;
            _deviceModel = deviceModel;
        }

        public void ReportAnr(AnrModel anr)
        {
            var mainThreadStackTrace = anr.GetMainThreadStackTrace() ?? string.Empty;
            var blockingMethod = mainThreadStackTrace
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Trim())
                .FirstOrDefault();

            _eventStream.Write(EsEvents.AnrLog(
                anr.ClientLog,
                _deviceModel,
                anr.GetId(),
                anr.OrdinalNumber,
                anr.OccuredTime.ToString("O", CultureInfo.InvariantCulture),
                (float)anr.TimeWithoutResponse.TotalSeconds,
                mainThreadStackTrace,
                GetStableHash(mainThreadStackTrace),
                anr.GetThreadsDump(),
                anr.GetThreadsList(),
                (float)anr.TimeWithoutResponse.TotalSeconds,
                (float)anr.LoopCycleTime.TotalSeconds,
                anr.TotalRam,
                blockingMethod,
                typeof(EventStreamAnrReporter).Assembly.GetName().Version?.ToString()));
        }

        // The same stack trace gives the same hash in every session (string.GetHashCode differs per process).
        private static int GetStableHash(string text)
        {
            unchecked
            {
                var hash = (int)2166136261;
                foreach (var c in text)
                    hash = (hash ^ c) * 16777619;
                return hash;
            }
        }
    }
}
