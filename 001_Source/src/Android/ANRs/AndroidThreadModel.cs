/*
 * Holds one thread's id, name, formatted description and stack text for ANR reports; a null or
 * empty stack marks the thread as having no frames, and ToString returns the description.
 */
namespace ZALVETIA.Android.Common.ANRs
{
    internal class AndroidThreadModel
    {
        #region Public properties
        public long ThreadId { get; set; }

        public string ThreadName { get; set; }

        public string ThreadDescription { get; set; }

        public string ThreadStackTrace { get; set; }

        public bool IsStackTraceEmpty => string.IsNullOrEmpty(ThreadStackTrace);
        #endregion

        public override string ToString() => ThreadDescription;
    }
}
