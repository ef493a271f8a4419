// Stand-in for the maker's XLog logging library: the log manager, its config and targets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using XLog.NET.Targets;

namespace XLog
{
    public interface ITarget
    {
        void Write(LogEntry entry);
        void Flush();
    }

    public class TargetConfig
    {
        public TargetConfig(LogLevel minLevel, ITarget target)
        {
            MinLevel = minLevel;
            Target = target;
        }

        public LogLevel MinLevel { get; }
        public ITarget Target { get; }
    }

    public class LogConfig
    {
        private readonly List<TargetConfig> _targets = new List<TargetConfig>();

        public LogLevel MinLevel { get; set; } = LogLevel.Trace;
        public IReadOnlyList<TargetConfig> Targets { get { lock (_targets) return _targets.ToArray(); } }

        public LogConfig AddTarget(LogLevel minLevel, ITarget target)
        {
            lock (_targets) _targets.Add(new TargetConfig(minLevel, target));
            return this;
        }

        public void Configure(Action<List<TargetConfig>> configure)
        {
            lock (_targets) configure(_targets);
        }
    }

    public class LogManager
    {
        private readonly ConcurrentDictionary<string, Logger> _loggers = new ConcurrentDictionary<string, Logger>();

        public static LogManager Default { get; private set; } = new LogManager(CreateDefaultConfig());

        public LogManager(LogConfig config)
        {
            Config = config;
        }

        public LogConfig Config { get; }

        public static void Init(LogConfig config) => Default = new LogManager(config);

        private static LogConfig CreateDefaultConfig()
        {
            var level = Environment.GetEnvironmentVariable("XLOG_LEVEL");
            var minLevel = Enum.TryParse(level, true, out LogLevel parsed) ? parsed : LogLevel.Info;
            return new LogConfig { MinLevel = LogLevel.Trace }
                .AddTarget(minLevel, new ConsoleTarget())
                .AddTarget(LogLevel.Trace, new InMemoryBufferTarget());
        }

        public Logger GetLogger(string name, LogConfig config = null)
        {
            return config == null ? _loggers.GetOrAdd(name, n => new Logger(this, n, null)) : new Logger(this, name, config);
        }

        public Logger GetLogger(Type type) => GetLogger(type.Name);

        public Logger GetLogger<T>() => GetLogger(typeof(T).Name);

        public static Logger GetCurrentClassLogger()
        {
            var type = new StackFrame(1, false).GetMethod()?.DeclaringType;
            return Default.GetLogger(type?.Name ?? "Default");
        }

        public void Flush()
        {
            foreach (var targetConfig in Config.Targets)
            {
                targetConfig.Target.Flush();
            }
        }
    }
}
