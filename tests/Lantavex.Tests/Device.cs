using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Event = EventStream.Event;
using Servers;
using Slots.Common.Analytics.EventStreaming;
using Xunit;

namespace Lantavex.Tests
{
    // The jobs' tests share one device (the app's files folder, the main looper) and the servers' stand-in on a
    // free port of this machine, which the settings point at; they run one after another.
    [CollectionDefinition("Device")]
    public class DeviceCollection : ICollectionFixture<Device>
    {
    }

    public class Device : IDisposable
    {
        public Device()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Server = new StandInServer(port).Start();
            Environment.SetEnvironmentVariable(StandInServer.UrlSetting, Server.BaseUrl);
            Environment.SetEnvironmentVariable("LANTAVEX_CRASH_COLLECTOR_URL", Server.BaseUrl + "crashes/logs?Api-Version=1.0.0");
            Android.Content.Context.DeviceDataDir = Path.Combine(Path.GetTempPath(), "lantavex-tests-" + Guid.NewGuid().ToString("N"));
            FilesDir = Path.Combine(Android.Content.Context.DeviceDataDir, "files");
            Directory.CreateDirectory(FilesDir);
        }

        public StandInServer Server { get; }

        public string FilesDir { get; }

        public void Dispose() => Server.Dispose();
    }

    // The event stream's place for the jobs that write to it: keeps what they write.
    public class RecordingEventStream : IEventStream
    {
        public ConcurrentQueue<Event> Events { get; } = new ConcurrentQueue<Event>();

        public void Write(Event eventInfo) => Events.Enqueue(eventInfo);

        public Task InitializeAsync() => Task.CompletedTask;

        public Task EarlyInitializeAsync() => Task.CompletedTask;

        public string ElapsedTime => "0";

        public EventStreamSource ConfigSource { get; set; }
    }
}
