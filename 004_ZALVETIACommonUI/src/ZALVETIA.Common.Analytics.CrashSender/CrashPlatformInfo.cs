using System;
using System.Text;

namespace ZALVETIA.Common.Analytics.CrashSender
{
    /// <summary>
    /// The platform a crash happened on: the app (package, version), the device, the OS, the crash SDK, the build's
    /// git info, when the app started and when it crashed. Written at the head of each crash report.
    /// </summary>
    public class CrashPlatformInfo
    {
        public string AppPackageName { get; set; }
        public string AppVersion { get; set; }
        public string AppVersionName { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string OsPlatform { get; set; }
        public string OsVersionKey { get; set; }
        public string OsVersion { get; set; }
        public string Architecture { get; set; }
        public string SdkName { get; set; }
        public string SdkVersion { get; set; }
        public string GitInfo { get; set; }
        public string StageName { get; set; }
        public DateTime ApplicationStartDate { get; set; }
        public DateTime CrashOccuredDate { get; set; }

        public override string ToString()
        {
            var text = new StringBuilder()
                .AppendLine($"Package: {AppPackageName}")
                .AppendLine($"Version: {AppVersion} ({AppVersionName})")
                .AppendLine($"{OsVersionKey}: {OsVersion}")
                .AppendLine($"Manufacturer: {Manufacturer}")
                .AppendLine($"Model: {Model}")
                .AppendLine($"Architecture: {Architecture}")
                .AppendLine($"Date: {ApplicationStartDate:O}")
                .AppendLine($"Crash Date: {CrashOccuredDate:O}");

            if (!string.IsNullOrEmpty(StageName))
                text.AppendLine($"Stage: {StageName}");

            if (!string.IsNullOrEmpty(GitInfo))
                text.AppendLine($"Git: {GitInfo}");

            return text.ToString();
        }
    }
}
