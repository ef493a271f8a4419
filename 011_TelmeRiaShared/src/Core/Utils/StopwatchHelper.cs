using System;
using System.Diagnostics;

namespace Core.Utils
{
    /// <summary>Times a piece of work: Profile starts a measurement, disposing it stops it and reports it (its log line).</summary>
    public static class StopwatchHelper
    {
        public static Measurement Profile(string name, Action<string> onDone = null) => new Measurement(name, onDone);

        public class Measurement : IDisposable
        {
            private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
            private readonly Action<string> _onDone;
            private bool _disposed;

            public Measurement(string name, Action<string> onDone = null)
            {
                Name = name;
                _onDone = onDone;
            }

            public string Name { get; }

            /// <summary>Milliseconds since the start (until Dispose).</summary>
            public long Timing => _stopwatch.ElapsedMilliseconds;

            public void Dispose()
            {
                if (_disposed) return;
                _disposed = true;
                _stopwatch.Stop();
                _onDone?.Invoke(ToString());
            }

            public override string ToString() => $"{Name}: {Timing} ms";
        }
    }
}
