/*
 * The JSON shape of a crash upload, serialized by Newtonsoft as written, so property names are
 * lower camel case to match the service's field names. logs holds a CrashInfo together with its
 * attachments, which are of a different type, so the list is typed as plain objects. Device and
 * the nested Exception type are shared parts of these logs.
 */
using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.Analytics.CrashSender
{
    /// <summary>
    /// The body of an App Center crash upload ("logs"): the crash (managed error) with its device and exception,
    /// and its attachments. Names as the App Center ingestion API spells them.
    /// </summary>
    public class AppCenterCrashPostRequest
    {
        public List<object> logs { get; set; }

        public class Device
        {
            public string appBuild { get; set; }
            public string appVersion { get; set; }
            public string osName { get; set; }
            public string osVersion { get; set; }
            public string sdkName { get; set; }
            public string sdkVersion { get; set; }
            public string oemName { get; set; }
            public string model { get; set; }
            public string locale { get; set; }
            public string wrapperSdkName { get; set; }
        }

        /// <summary>
        /// Inside this class, the name Exception refers to this type, not System.Exception.
        /// </summary>
        public class Exception
        {
            public string type { get; set; }
            public string message { get; set; }
            public string stackTrace { get; set; }
            public string wrapperSdkName { get; set; }
        }

        public class CrashInfo
        {
            public string type { get; set; }
            /// <summary>
            /// The sender fills both timestamps with the crash time.
            /// </summary>
            public DateTime appLaunchTimestamp { get; set; }
            public DateTime timestamp { get; set; }
            public string id { get; set; }
            public bool fatal { get; set; }
            public string processName { get; set; }
            public string userId { get; set; }
            public string architecture { get; set; }
            public Device device { get; set; }
            public Exception exception { get; set; }
        }

        public class CrashRawAttachment<TContent>
        {
            public string type { get; set; }
            public string contentType { get; set; }
            public DateTime timestamp { get; set; }
            public string errorId { get; set; }
            public string id { get; set; }
            public Device device { get; set; }
            public string fileName { get; set; }
            /// <summary>
            /// The attachment's content; the sender puts Base64 text here.
            /// </summary>
            public TContent data { get; set; }
        }
    }
}
