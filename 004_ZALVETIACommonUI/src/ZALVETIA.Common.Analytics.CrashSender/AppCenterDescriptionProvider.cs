using System;
using System.Linq;
using System.Text;

using XLog;

namespace ZALVETIA.Common.Analytics.CrashSender
{
    /// <summary>
    /// The description sent with a crash: the exception in short and the tail of the client log (the in-memory
    /// log buffer), within what App Center takes.
    /// </summary>
    public static class AppCenterDescriptionProvider
    {
        public const int MaxLogSymbolsCount = 60000;

        public static string Load(Exception exception)
        {
            var description = new StringBuilder()
                .AppendLine($"{exception.GetType().FullName}: {exception.Message}")
                .AppendLine();

            LogManager.Default?.Flush();
            LogManager.Default?.Config.Configure(targetConfigs =>
            {
                var target = targetConfigs.FirstOrDefault(c => c.Target is XLog.NET.Targets.InMemoryBufferTarget)
                    ?.Target as XLog.NET.Targets.InMemoryBufferTarget;

                if (target == null)
                    return;

                var log = target.GetContents();
                if (log.Length > MaxLogSymbolsCount)
                    log = log.Substring(log.Length - MaxLogSymbolsCount);

                description.AppendLine(log);
            });

            return description.ToString();
        }
    }
}
