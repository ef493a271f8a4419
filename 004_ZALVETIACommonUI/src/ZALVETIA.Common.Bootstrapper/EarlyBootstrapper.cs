using System;
using System.IO;
using System.Net.Http;

using Slots.Common;
using Slots.Common.DeviceInfo;

using ZALVETIA.Common.DeepLinks;

namespace ZALVETIA.Common.Bootstrapper
{
    /// <summary>
    /// What the app needs before the game and its container exist: the device info, the user settings, the root
    /// event aggregator, the version update status, an HTTP client for the crash reporter and the platform tools.
    /// </summary>
    public abstract class EarlyBootstrapper
    {
        public const string SettingsFileName = "settings.json";
        private static readonly TimeSpan EarlyHttpTimeout = TimeSpan.FromSeconds(30);

        protected EarlyBootstrapper(ILantavexDeviceInfo deviceInfo)
        {
            DeviceInfo = deviceInfo;
            Settings = new FileKeyValueStorage(Path.Combine(GetGameDir(), SettingsFileName));
            RootEventAggregator = new RootEventAggregator();
            EarlyHttpClientFactory = () => new HttpClient { Timeout = EarlyHttpTimeout };
        }

        public ILantavexDeviceInfo DeviceInfo { get; }

        public IKeyValueStorage Settings { get; }

        public RootEventAggregator RootEventAggregator { get; }

        public Func<HttpClient> EarlyHttpClientFactory { get; }

        public VersionUpdateStatus VersionUpdateStatus { get; private set; }

        public DeepLinkHandler DeepLinkHandler { get; private set; }

        public bool IsInitialized { get; private set; }

        public void Initialize(DeepLinkHandler deepLinkHandler)
        {
            if (IsInitialized)
                return;

            DeepLinkHandler = deepLinkHandler;
            VersionUpdateStatus = new VersionUpdateStatus(Settings, DeviceInfo.ApplicationVersion);

            PlatformToolsInitialize();

            IsInitialized = true;
        }

        /// <summary>The folder of the game's own files (settings, caches, logs).</summary>
        public abstract string GetGameDir();

        public string GetCrashesDir()
        {
            var dir = Path.Combine(GetGameDir(), "Crashes");
            Directory.CreateDirectory(dir);
            return dir;
        }

        public abstract void KillApp();

        /// <summary>Starts the platform's tools (crash reporting and the like); platforms add theirs.</summary>
        protected virtual void PlatformToolsInitialize()
        {
            Directory.CreateDirectory(GetGameDir());
        }
    }
}
