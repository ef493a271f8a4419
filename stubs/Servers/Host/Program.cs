// Stand-in for the game's servers being up: starts StandInServer where the setting LANTAVEX_SERVER_URL points
// (http://127.0.0.1:18080/ by default) and keeps it answering until Ctrl-C, or for the seconds given.
using System;
using System.Threading;

namespace Servers.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var server = StandInServer.StartFromSettings())
            using (var stop = new ManualResetEventSlim())
            {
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
