/*
 * Reports the device facts that the game's services read. Most of them are computed on each access
 * from Android's Build values, the package manager, the activity manager, storage statistics and
 * the telephony manager; only the application version is cached after its first read. The
 * store-specific subclass supplies the platform and market names, the client types, the
 * advertising id and the tracking flag. The iOS-only ids are empty strings. All lookups go through
 * the application context taken from the activity at construction, and the activity itself is not
 * stored.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;

using Monosyne;
using Monosyne.Platform;

using Slots.Common.DeviceInfo;

namespace BrivaRix.Android
{
    /// <summary>
    /// The device info of the Android apps, read from Android (Build, the package, memory, storage, telephony);
    /// each store's app names its platform, market and client types.
    /// </summary>
    public abstract class AndroidLantavexDeviceInfoBase : ILantavexDeviceInfo
    {
        // Android 6+ gives apps this address instead of the real one.
        private const string HiddenMacAddress = "02:00:00:00:00:00";
        /// <summary>
        /// The smallest screen width, in dp, at or above which the device counts as a tablet: a 600
        /// dp device is a tablet and a 599 dp device is a phone.
        /// </summary>
        private const int TabletSmallestWidthDp = 600;

        private readonly Context _context;
        /// <summary>
        /// Filled on the first read of ApplicationVersion and reused after that.
        /// </summary>
        private string _applicationVersion;

        protected AndroidLantavexDeviceInfoBase(Activity activity, IPlatform platform)
        {
            _context = activity.ApplicationContext;
            Platform = platform;
        }

        protected IPlatform Platform { get; }

        public string ApplicationVersion =>
            _applicationVersion ?? (_applicationVersion = _context.PackageManager.GetPackageInfo(_context.PackageName, 0).VersionName);

        public string DeviceUniqueIdentifier =>
            global::Android.Provider.Settings.Secure.GetString(_context.ContentResolver, global::Android.Provider.Settings.Secure.AndroidId);

        public abstract ClientType StandaloneClientType { get; }
        public abstract ClientType SocialNetworkClientType { get; }
        public abstract ClientType OneConnectClientType { get; }
        /// <summary>
        /// Apple and Google sign-in use the standalone client type unless a subclass overrides
        /// them.
        /// </summary>
        public virtual ClientType AppleSignInClientType => StandaloneClientType;
        public virtual ClientType GoogleSignInClientType => StandaloneClientType;

        public string MacAddress => HiddenMacAddress;
        public string OsName => "Android";
        public string DeviceName => $"{Build.Manufacturer} {Build.Model}";
        public string DeviceModel => Build.Model;
        public string Manufacturer => Build.Manufacturer;
        public string OsVersion => Build.VERSION.Release;

        /// <summary>
        /// The current process's working set, in bytes.
        /// </summary>
        public long RamUsageByApp => System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
        /// <summary>
        /// Each read fills a fresh MemoryInfo, so the value reflects the moment of the call.
        /// </summary>
        public long RamTotal => GetMemoryInfo().TotalMem;
        public long RamAvailable => GetMemoryInfo().AvailMem;
        /// <summary>
        /// Free bytes on the data directory's file system, counted at the moment of the call.
        /// </summary>
        public long AvailableDeviceFreeSpace => new StatFs(global::Android.OS.Environment.DataDirectory.Path).AvailableBytes;

        public DeviceType HardwareDeviceType =>
            _context.Resources.Configuration.SmallestScreenWidthDp >= TabletSmallestWidthDp ? DeviceType.Tablet : DeviceType.Mobile;

        // The game's art is made for one screen size (see SlotsGame's DeviceScreen) on every device type.
        public Size ResourcesSize => new Size(1136, 640);
        public DeviceType ResourcesDeviceType => HardwareDeviceType;

        public double TimeZoneOffset => TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours;
        public PlatformType PlatformType => PlatformType.Android;
        public PlatformType AssetPlatformType => PlatformType.Android;

        public abstract string GetAdvertisingId();
        public abstract bool IsLimitedTracking();

        // App tracking authorization is iOS's; Android has no such status.
        public uint TrackingAuthorizationStatus => 0;

        public abstract string PlatformName { get; }
        public virtual string UserServicePlatform => PlatformName;
        public abstract string MarketType { get; }

        public string Carrier => Telephony?.NetworkOperatorName ?? string.Empty;
        /// <summary>
        /// For the operator "310260", MCC reads "310" and gives 310, and MNC reads "260" and gives
        /// 260. For "23415", MNC takes the remaining "15" and gives 15.
        /// </summary>
        public int MCC => ParseOperator(0, 3);
        public int MNC => ParseOperator(3, 3);

        /// <summary>
        /// The architecture enum's name in lower case; for example, Arm64 becomes "arm64".
        /// </summary>
        public string SystemArchitecture => System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();

        public string Idfa => string.Empty;
        public string Idfv => string.Empty;
        /// <summary>
        /// Gaid asks the subclass on every read, and VendorId is the Android ID.
        /// </summary>
        public string Gaid => GetAdvertisingId();
        public string VendorId => DeviceUniqueIdentifier;

        public bool IsPortraitOrientationSupported => false;

        private TelephonyManager Telephony => _context.GetSystemService(Context.TelephonyService) as TelephonyManager;

        // The network operator is MCC (3 digits) then MNC (2-3 digits).
        private int ParseOperator(int start, int maxLength)
        {
            var op = Telephony?.NetworkOperator;
            // A null, empty or too-short operator string gives 0. For example, "310" gives MCC 310
            // but MNC 0, because start 3 is not before the length.
            if (string.IsNullOrEmpty(op) || op.Length <= start)
                return 0;

            // A non-numeric substring gives 0, because a failed TryParse sets value to 0.
            int.TryParse(op.Substring(start, Math.Min(maxLength, op.Length - start)), out var value);
            return value;
        }

        private ActivityManager.MemoryInfo GetMemoryInfo()
        {
            var info = new ActivityManager.MemoryInfo();
            // If no activity manager is returned, the info keeps its constructed defaults.
            ActivityManager.FromContext(_context)?.GetMemoryInfo(info);
            return info;
        }
    }
}
