/*
 * Turns stopwatch sessions into single-line summaries on the trace log: the total of all entries,
 * then each tag's time and percentage of that total. PrintAll labels sessions starting from 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XLog;
namespace Slots.Common.DeveloperTools.StopWatch
{
    public static class StopWatchLogger
    {
        /// <summary>
        /// Uses the StopwatchManager name, so output shares that logger category.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StopwatchManager));

        public static void PrintAll(IEnumerable<IEnumerable<StopWatchSessionInfo>> sessions)
        {
            int count = 0;

            foreach (var session in sessions)
            {
                count++;
                var sessionInfo = GetSessionInfo(session);
                Log.Trace($"Session {count}: {Environment.NewLine} {sessionInfo}");
            }
        }

        public static void Print(IEnumerable<StopWatchSessionInfo> session)
        {
            var sessionInfo = GetSessionInfo(session);
            Log.Trace(sessionInfo);
        }

        private static string GetSessionInfo(IEnumerable<StopWatchSessionInfo> session)
        {
            // Materialized once so the sequence is enumerated once for both the sum and the loop.
            var sessionsList = session.ToList();
            var totalTime = sessionsList.Sum(x => x.Time);
            StringBuilder sb = new StringBuilder();
            sb.Append($"Total time: {totalTime:F2} ms (100%)");
            foreach (var sessionInfo in sessionsList)
            {
                // For example, tags of 30 and 70 ms give total 100 and "30.00 ms (30.00%)". A zero
                // total makes the percentage NaN or infinite.
                sb.Append($"| {sessionInfo.Tag}: {sessionInfo.Time:F2} ms ({sessionInfo.Time / totalTime * 100:F2}%)");
            }

            return sb.ToString();
        }
    }
}
