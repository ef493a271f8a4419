using System;
using System.Reflection;
using System.Threading.Tasks;
using Android;
using BrivaRix.Android;
using Core.Crashes;
using Xunit;
using ZALVETIA.Android.Common.Analytics;

namespace Lantavex.Tests.Crashes
{
    // At start MainActivity's early bootstrapper sets up AndroidCrashHandler: a crash it collects is kept in the
    // app's Crashes folder and sent (at the next start) to the crash collector as an App Center managed error.
    [Collection("Device")]
    public class ManagedCrashTests
    {
        private readonly Device _device;

        public ManagedCrashTests(Device device)
        {
            _device = device;
        }

        [Fact]
        public async Task CollectedCrashReachesTheCrashCollector()
        {
            // A new process: MainActivity takes crashes only in the process's first activity, and other tests ran some.
            typeof(MainActivity).GetField("InitialInstanceOfActivity", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            var run = AndroidLauncher.Run(typeof(MainActivity).Assembly);
            Assert.Contains("MainLantavexProActivity.OnCreate", run.Steps);

            AndroidCrashHandler.CollectAndroid(new InvalidOperationException("managed crash in a test"));
            await CrashCollector.Current.SendAsync();

            var report = Assert.Single(_device.Server.CrashReports, r => r.Contains("managed crash in a test"));
            Assert.Contains("\"managedError\"", report);
        }
    }
}
