using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using BrivaRix.Android.Select;
using Slots.Common;
using Xunit;
using ZALVETIA.Android.Common.ANRs;
using ZALVETIA.Common.Analytics.ANRs.Settings;

namespace Lantavex.Tests.Anr
{
    // AndroidAnrHandler starts AndroidAnrWatchDog, which posts to the main looper; nothing runs the main looper
    // here, as when the main thread is blocked, so the watchdog stores an ANR; the next start reports it.
    [Collection("Device")]
    public class AnrTests
    {
        private readonly Device _device;

        public AnrTests(Device device)
        {
            _device = device;
        }

        [Fact]
        public async Task BlockedMainThreadIsReportedAsAnrAtTheNextStart()
        {
            Looper.PrepareMainLooper();
            FileUtils.ApplicationFolder = _device.FilesDir;
            var anrFolder = Path.Combine(_device.FilesDir, "AnrReports");
            var settings = new AnrReportingSettings { TimeToWait = TimeSpan.FromMilliseconds(200), ShouldReportFromBackgroundThread = false };
            var activity = new MainLantavexProActivity();
            var events = new RecordingEventStream();

            new AndroidAnrHandler(activity, events, settings, new EventAggregator()).Initialize();
            await WaitForAnrFiles(anrFolder, 1);
            // the main thread answers once, then blocks again: the watchdog goes on and stores a second ANR
            Looper.MainLooper.RunPending();
            await WaitForAnrFiles(anrFolder, 2);

            new AndroidAnrHandler(activity, events, settings, new EventAggregator()).Initialize();

            Assert.Equal(2, events.Events.Count(e => e.Name == "anr_log"));
        }

        private static async Task WaitForAnrFiles(string anrFolder, int count)
        {
            for (var i = 0; i < 50 && !(Directory.Exists(anrFolder) && Directory.GetFiles(anrFolder, "*.anr").Count(f => new FileInfo(f).Length > 0) >= count); i++)
                await Task.Delay(100);
            await Task.Delay(200);
        }
    }
}
