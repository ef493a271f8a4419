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
            for (var i = 0; i < 50 && !(Directory.Exists(anrFolder) && Directory.GetFiles(anrFolder, "*.anr").Any(f => new FileInfo(f).Length > 0)); i++)
                await Task.Delay(100);
            await Task.Delay(200);

            new AndroidAnrHandler(activity, events, settings, new EventAggregator()).Initialize();

            Assert.Contains(events.Events, e => e.Name == "anr_log");
        }
    }
}
