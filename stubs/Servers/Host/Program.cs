// Stand-in for the game's servers being up: starts StandInServer where the setting LANTAVEX_SERVER_URL points
// (http://127.0.0.1:18080/ by default) and keeps it answering until Ctrl-C, or for the seconds given. The segmentation
// server tells on the features that the setting LANTAVEX_FEATURES_ON names (the game's FeatureType names, comma-separated;
// none by default).
using System;
using System.Linq;
using System.Threading;
using Slots.Common.FeatureChecker;

namespace Servers.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var server = StandInServer.StartFromSettings())
            using (var stop = new ManualResetEventSlim())
            {
                server.FeaturesOn.UnionWith((Environment.GetEnvironmentVariable("LANTAVEX_FEATURES_ON") ?? "")
                    .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Select(name => ((int)Enum.Parse<FeatureType>(name)).ToString()));
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                Console.WriteLine($"stand-in servers: answering at {server.BaseUrl}");
                var seconds = args.Length > 0 && int.TryParse(args[0], out var s) ? s : -1;
                stop.Wait(seconds < 0 ? Timeout.Infinite : seconds * 1000);
                Console.WriteLine($"stand-in servers: stopped after {server.Requests.Count} requests");
            }

            return 0;
        }
    }
}
