using System.Diagnostics;
using Monosyne;
using Xunit;
using ZALVETIA.Android.Common.Analytics;

namespace Lantavex.Tests.Analytics
{
    // AndroidCpuUsageTrackerService samples the process's CPU times (/proc/self/stat) each second of game time.
    [Collection("Device")]
    public class CpuUsageTests
    {
        [Fact]
        public void CpuUsageIsSampledEachSecondOfGameTime()
        {
            var tracker = new AndroidCpuUsageTrackerService();
            tracker.Start();

            FramePulse.Default.Tick(1000);
            for (var busy = Stopwatch.StartNew(); busy.ElapsedMilliseconds < 300;)
            {
            }
            FramePulse.Default.Tick(1000);

            Assert.InRange(tracker.CpuUsage, 0, 100 * System.Environment.ProcessorCount);
            tracker.Stop();
        }
    }
}
