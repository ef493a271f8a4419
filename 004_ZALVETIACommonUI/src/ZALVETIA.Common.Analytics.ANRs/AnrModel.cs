using System;

namespace ZALVETIA.Common.Analytics.ANRs
{
    /// <summary>
    /// An "application not responding" event: how long the UI did not answer, when, which one of the session it
    /// was, and the threads' state that each platform dumps.
    /// </summary>
    public abstract class AnrModel
    {
        public TimeSpan TimeWithoutResponse { get; set; }

        public TimeSpan LoopCycleTime { get; set; }

        public DateTime OccuredTime { get; set; }

        public int OrdinalNumber { get; set; }

        public string TotalRam { get; set; }

        public string ClientLog { get; set; }

        /// <summary>Unique per ANR: when it occurred and its number in the session.</summary>
        public string GetId()
        {
            return $"{OccuredTime:yyyyMMddHHmmssfff}-{OrdinalNumber}";
        }

        public abstract string GetThreadsDump();

        public abstract string GetThreadsList();

        public abstract string GetMainThreadStackTrace();
    }
}
