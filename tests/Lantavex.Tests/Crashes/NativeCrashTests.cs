using System.IO;
using System.Threading.Tasks;
using Core.Http;
using Core.Storage;
using Xunit;
using ZALVETIA.Common.Analytics.CrashSender;
using ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

namespace Lantavex.Tests.Crashes
{
    // A session that died of a native crash leaves its folder in the native crash logs: the session and platform
    // info that AndroidNativeCrashHandler wrote at its start, and Breakpad's minidump. At the next start
    // AppCenterNativeCrashSender sends it to the crash collector and deletes it.
    [Collection("Device")]
    public class NativeCrashTests
    {
        private readonly Device _device;

        public NativeCrashTests(Device device)
        {
            _device = device;
        }

        [Fact]
        public async Task MinidumpOfTheLastSessionReachesTheCrashCollector()
        {
            var logs = XFileStorage.Provider.OpenDirectory(Path.Combine(_device.FilesDir, "NativeCrashLogs"));
            var lastSession = logs.Subdirectory("last-session");
            lastSession.Create();
            NativeCrashStorage.TryWriteJsonFile(lastSession, "session-info.json", new CrashSessionInfo(42, 1234));
            NativeCrashStorage.TryWriteJsonFile(lastSession, "platform-info.json", new CrashPlatformInfo { AppVersion = "1.0.0", Model = "test device" });
            File.WriteAllBytes(Path.Combine(lastSession.Path, "crash.dmp"), new byte[] { 0x4D, 0x44, 0x4D, 0x50 });

            var sender = new AppCenterNativeCrashSender("native-app-secret", new HttpService(), logs, null);
            await sender.SendCrashesAsync("current-session");

            var report = Assert.Single(_device.Server.CrashReports, r => r.Contains("minidump.dmp"));
            Assert.Contains("custom.ndk", report);
            Assert.False(lastSession.Exists);
        }
    }
}
