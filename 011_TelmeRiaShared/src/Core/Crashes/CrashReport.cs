using System;

namespace Core.Crashes
{
    /// <summary>
    /// One collected crash: when, who, the platform it happened on, the description and contact the app adds,
    /// and the exception as the exception writer wrote it.
    /// </summary>
    public class CrashReport
    {
        public string Id { get; set; }

        public DateTime OccuredDate { get; set; }

        public string UserId { get; set; }

        public string PlatformInfo { get; set; }

        public string Description { get; set; }

        public string UserName { get; set; }

        public string Contact { get; set; }

        public string ExceptionType { get; set; }

        public string ExceptionMessage { get; set; }

        public string Exception { get; set; }
    }
}
