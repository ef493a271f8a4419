// Stand-in for the maker's XLog logging library: named loggers that write their lines
// to the targets of the LogManager's config (console and an in-memory buffer by default).
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace XLog
{
    public enum LogLevel { Trace, Debug, Info, Warn, Error, Fatal }

    public class Logger
    {
        private readonly LogManager _manager;

        internal Logger(LogManager manager, string name, LogConfig config)
        {
            _manager = manager;
            Name = name;
            Config = config;
        }

        public string Name { get; }
        public LogConfig Config { get; }
        private LogConfig Effective => Config ?? _manager.Config;

        public bool IsEnabled(LogLevel level) => level >= Effective.MinLevel;
        public bool IsTraceEnabled => IsEnabled(LogLevel.Trace);
        public bool IsDebugEnabled => IsEnabled(LogLevel.Debug);
        public bool IsInfoEnabled => IsEnabled(LogLevel.Info);

        public void Log(LogLevel level, string message, Exception ex = null) => Write(level, 0, message, ex);

        public void Trace(object message, Exception ex = null) => Write(LogLevel.Trace, 0, message, ex);
        public void Trace(long category, string message, Exception ex = null) => Write(LogLevel.Trace, category, message, ex);
        public void Trace(Enum category, string message, Exception ex = null) => Write(LogLevel.Trace, Convert.ToInt64(category), message, ex);
        public void Debug(object message, Exception ex = null) => Write(LogLevel.Debug, 0, message, ex);
        public void Debug(long category, string message, Exception ex = null) => Write(LogLevel.Debug, category, message, ex);
        public void Debug(Enum category, string message, Exception ex = null) => Write(LogLevel.Debug, Convert.ToInt64(category), message, ex);
        public void Info(object message, Exception ex = null) => Write(LogLevel.Info, 0, message, ex);
        public void Info(long category, string message, Exception ex = null) => Write(LogLevel.Info, category, message, ex);
        public void Info(Enum category, string message, Exception ex = null) => Write(LogLevel.Info, Convert.ToInt64(category), message, ex);
        public void Warn(object message, Exception ex = null) => Write(LogLevel.Warn, 0, message, ex);
        public void Warn(long category, string message, Exception ex = null) => Write(LogLevel.Warn, category, message, ex);
        public void Warn(Enum category, string message, Exception ex = null) => Write(LogLevel.Warn, Convert.ToInt64(category), message, ex);
        public void Error(object message, Exception ex = null) => Write(LogLevel.Error, 0, message, ex);
        public void Error(long category, string message, Exception ex = null) => Write(LogLevel.Error, category, message, ex);
        public void Error(Enum category, string message, Exception ex = null) => Write(LogLevel.Error, Convert.ToInt64(category), message, ex);
        public void Fatal(object message, Exception ex = null) => Write(LogLevel.Fatal, 0, message, ex);
        public void Fatal(Enum category, string message, Exception ex = null) => Write(LogLevel.Fatal, Convert.ToInt64(category), message, ex);

        public void TraceFormat(string format, params object[] args) => Write(LogLevel.Trace, 0, string.Format(format, args), null);
        public void DebugFormat(string format, params object[] args) => Write(LogLevel.Debug, 0, string.Format(format, args), null);
        public void InfoFormat(string format, params object[] args) => Write(LogLevel.Info, 0, string.Format(format, args), null);
        public void WarnFormat(string format, params object[] args) => Write(LogLevel.Warn, 0, string.Format(format, args), null);
        public void ErrorFormat(string format, params object[] args) => Write(LogLevel.Error, 0, string.Format(format, args), null);

        private void Write(LogLevel level, long category, object message, Exception ex)
        {
            if (!IsEnabled(level))
            {
                return;
            }

            if (message is Exception exMessage && ex == null)
            {
                ex = exMessage;
                message = exMessage.Message;
            }

            var entry = new LogEntry(DateTime.Now, level, Name, category, Convert.ToString(message), ex);
            foreach (var targetConfig in Effective.Targets)
            {
                if (level >= targetConfig.MinLevel)
                {
                    targetConfig.Target.Write(entry);
                }
            }
        }
    }

    public class LogEntry
    {
        public LogEntry(DateTime time, LogLevel level, string logger, long category, string message, Exception exception)
        {
            Time = time;
            Level = level;
            Logger = logger;
            Category = category;
            Message = message;
            Exception = exception;
        }

        public DateTime Time { get; }
        public LogLevel Level { get; }
        public string Logger { get; }
        public long Category { get; }
        public string Message { get; }
        public Exception Exception { get; }

        public override string ToString()
        {
            var line = $"{Time:yyyy-MM-dd HH:mm:ss.fff} {Level.ToString().ToUpperInvariant(),-5} [{Logger}] {Message}";
            return Exception == null ? line : line + Environment.NewLine + Exception;
        }
    }

    public static class ExceptionUtil
    {
        // Drops the async state-machine noise lines from a stack trace.
        public static string CleanStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
            {
                return stackTrace;
            }

            var lines = stackTrace.Split('\n');
            var kept = new System.Collections.Generic.List<string>();
            foreach (var line in lines)
            {
                if (line.Contains("System.Runtime.CompilerServices.TaskAwaiter")
                    || line.Contains("System.Runtime.ExceptionServices.ExceptionDispatchInfo")
                    || line.Contains("--- End of stack trace from previous location"))
                {
                    continue;
                }

                kept.Add(line.TrimEnd('\r'));
            }

            return string.Join("\n", kept);
        }
    }

    // Static shortcuts to the default logger.
    public static class Log
    {
        private static readonly Logger Default = LogManager.Default.GetLogger("Log");

        public static void Trace(object message, Exception ex = null) => Default.Trace(message, ex);
        public static void Debug(object message, Exception ex = null) => Default.Debug(message, ex);
        public static void Info(object message, Exception ex = null) => Default.Info(message, ex);
        public static void Warn(object message, Exception ex = null) => Default.Warn(message, ex);
        public static void Error(object message, Exception ex = null) => Default.Error(message, ex);
    }
}

namespace XLog.Debug
{
    // Debug-only log lines (the namespace is aliased by callers).
    public static class DebugLog
    {
        public static void Write(object message) => LogManager.Default.GetLogger("Debug").Debug(message);
    }
}
