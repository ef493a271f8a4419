using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Android;
using Android.App;
using Autofac;
using BrivaRix.Android;
using BrivaRix.Android.Common;
using Servers;
using Xunit;
using ZALVETIA.Common.Bootstrapper;

// The launcher, the main looper and the settings are the process's own: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lantavex.Tests
{
    // The game as the start runs it (stubs/Launcher), against the servers' stand-in on a free port of this machine
    // that the setting LANTAVEX_SERVER_URL names: a job runs on the game's container while the activity is resumed.
    public static class RunningGame
    {
        public static StandInServer StartServers()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var server = new StandInServer(port).Start();
            Environment.SetEnvironmentVariable(StandInServer.UrlSetting, server.BaseUrl);
            return server;
        }

        public static void WhileResumed(Action<IContainer> job) => RunAt(line => line.EndsWith(".OnResume"), TimeSpan.Zero, job);

        /// <summary>
        /// The job runs after the frames, while the activity is still resumed; the frames go on until the activity
        /// reports its first screen fully drawn, for up to the time given.
        /// </summary>
        public static LaunchResult AfterFrames(TimeSpan waitForFullyDrawn, Action<IContainer> job) =>
            RunAt(line => line == $"start: {AndroidLauncher.DefaultFrames} frames", waitForFullyDrawn, job);

        /// <summary>
        /// From a job: the frame loop goes on (the game's ticks, the main looper's work) until the condition holds, for
        /// up to the time given; says whether it holds.
        /// </summary>
        public static bool RunFramesUntil(Func<bool> condition, TimeSpan wait)
        {
            var game = ((Monosyne.Platform.Android.AndroidActivity)((MainApplication)Application.Context).MainActivity).Game;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && clock.Elapsed < wait)
            {
                game.Tick(AndroidLauncher.FrameLength);
                Android.OS.Looper.MainLooper.RunPending();
                System.Threading.Thread.Sleep(AndroidLauncher.FrameLength);
            }

            return condition();
        }

        private static LaunchResult RunAt(Func<string, bool> isStep, TimeSpan waitForFullyDrawn, Action<IContainer> job)
        {
            Exception failure = null;
            var ran = false;
            LaunchResult result = null;
            var log = AndroidLauncher.Log;
            AndroidLauncher.Log = line =>
            {
                log?.Invoke(line);
                if (ran || !line.StartsWith("start: ") || !isStep(line))
                    return;
                ran = true;
                try
                {
                    var activity = ((MainApplication)Application.Context).MainActivity;
                    var bootstrapper = (BootstrapperBase)typeof(MainActivity)
                        .GetField("_bootstrapper", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(activity);
                    job(bootstrapper.Container);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            };

            try
            {
                result = AndroidLauncher.Run(typeof(MainActivity).Assembly, null, AndroidLauncher.DefaultFrames, waitForFullyDrawn);
                Assert.True(result.Completed, $"stopped at {result.StoppedAt}: {result.Error}");
            }
            finally
            {
                AndroidLauncher.Log = log;
            }

            Assert.True(ran, "the activity was not resumed");
            if (failure != null)
                throw new Exception("the job failed while the game ran", failure);
            return result;
        }
    }
}
