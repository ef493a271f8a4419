using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content.Res;
using Autofac;
using Newtonsoft.Json.Linq;
using Slots.Common.API;
using Slots.Common.Analytics.EventStreaming;
using Xunit;

namespace Lantavex.Tests.Analytics
{
    // An event streamed: the event stream (EventStreamController) that the bootstrapper initializes, with the
    // config of the build's assets and the server's (AssetsPhpApi), writes the conveyor's api_request_time event
    // of a lobby request; EventSender sends it through EventStreamApi to the event collector's stand-in.
    public class EventStreamTests
    {
        [Fact]
        public void RequestTimeEventReachesTheEventCollector()
        {
            AssetManager.Root = Path.Combine(Path.GetTempPath(), "lantavex-assets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AssetManager.Root);
            const string config = "{\"base_percent\":100,\"base_info\":{},\"events\":{\"api_request_time\":{\"percent\":\"100\",\"event_type\":\"api_request_time\"}}}";
            File.WriteAllText(Path.Combine(AssetManager.Root, "EventStreamConfig.json"), config);
            File.WriteAllText(Path.Combine(AssetManager.Root, "EventStreamConfigInternal.json"), config);
            using var server = RunningGame.StartServers();

            RunningGame.WhileResumed(container =>
            {
                var eventStream = container.Resolve<IEventStream>();
                eventStream.InitializeAsync().GetAwaiter().GetResult();
                container.Resolve<IGameSettingsApi>().GetGameSettingsByNameAsync("pet_open_level").GetAwaiter().GetResult();

                bool Streamed(JToken e) => (string)e["event_type"] == "api_request_time" && ((string)e["request_endpoint"]).Contains("settings/byName");
                var deadline = DateTime.UtcNow.AddSeconds(20);
                while (!server.CollectedEvents.Any(Streamed) && DateTime.UtcNow < deadline)
                    Thread.Sleep(50);

                var streamed = server.CollectedEvents.First(Streamed);
                Assert.Equal("0", (string)streamed["error_id"]);
                Assert.Contains(server.Requests, r => r.Path.EndsWith("/getAssetsBatchURL.php") && r.Query.Contains("resource_type=es_config_v2"));
            });
        }
    }
}
