// Stand-in for Android.Content / Android.Content.PM / Android.Net: Context and the device it reaches
// (system services, registered receivers, the package), Intent, IntentFilter, BroadcastReceiver, Uri.
// The device is this process: broadcasts go to the receivers registered here.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";
        public const string AudioService = "audio";
        public const string WindowService = "window";

        // The one device: its package, its system services, the receivers registered on it.
        private static readonly Dictionary<string, Java.Lang.Object> Services = new Dictionary<string, Java.Lang.Object>();
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> Receivers = new List<(BroadcastReceiver, IntentFilter)>();
        public static string DevicePackageName { get; set; } = "com.telrania.lantavexcasino";
        public static string DeviceDataDir { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lantavex-device");

        protected Context() { }
        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual Context ApplicationContext => Application.Context ?? this;
        public virtual string PackageName => DevicePackageName;
        public virtual PackageManager PackageManager { get; } = new PackageManager();
        public virtual Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();
        public virtual Java.IO.File FilesDir => new Java.IO.File(System.IO.Path.Combine(DeviceDataDir, "files"));
        public virtual Java.IO.File CacheDir => new Java.IO.File(System.IO.Path.Combine(DeviceDataDir, "cache"));

        /// <summary>
        /// Names outside the switch give null, WindowService among them, where Android returns a
        /// WindowManager. One instance per name is kept in the static map and is shared by every
        /// Context in the process.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (Services)
            {
                if (!Services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        ActivityService => new ActivityManager(),
                        NotificationService => new NotificationManager(),
                        ConnectivityService => new Android.Net.ConnectivityManager(),
                        TelephonyService => new Android.Telephony.TelephonyManager(),
                        AudioService => new Android.Media.AudioManager(),
                        _ => null
                    };
                    if (service != null) Services[name] = service;
                }
                return service;
            }
        }

        /// <summary>
        /// This stub always returns null; Android returns the current sticky broadcast that matches
        /// the filter, if there is one.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers) Receivers.Add((receiver, filter));
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
            {
                if (Receivers.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
            }
        }

        public static int RegisteredReceiverCount { get { lock (Receivers) return Receivers.Count; } }

        /// <summary>
        /// Receivers are picked by action alone and run synchronously on the calling thread.
        /// Android also matches categories and data, and delivers the broadcast asynchronously on
        /// the main thread.
        /// </summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> targets;
            lock (Receivers) targets = Receivers.Where(r => r.Filter.MatchAction(intent.Action)).Select(r => r.Receiver).ToList();
            foreach (var r in targets) r.OnReceive(this, intent);
        }

        // Services run in this process: the service is created and told the command.
        public virtual ComponentName StartService(Intent intent)
        {
            // An intent with no component type gives null here, where Android throws for an
            // implicit service intent.
            if (intent?.ComponentType == null) return null;
            // Every call makes a new service, runs OnCreate and passes startId 1. Android reuses a
            // running service, calls onCreate only once, and raises startId on each start.
            var service = (Service)Activator.CreateInstance(intent.ComponentType);
            service.OnCreate();
            service.OnStartCommand(intent, StartCommandFlags.None, 1);
            return new ComponentName(PackageName, intent.ComponentType.FullName);
        }

        /// <summary>
        /// Only records the intent in Activity.StartedIntents; unlike Android, nothing is resolved
        /// or launched and no ActivityNotFoundException is thrown.
        /// </summary>
        public virtual void StartActivity(Intent intent) => App.Activity.StartedIntents.Add(intent);
    }

    public partial class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class ComponentName : Java.Lang.Object
    {
        public string PackageName { get; }
        public string ClassName { get; }
        public ComponentName(string packageName, string className) { PackageName = packageName; ClassName = className; }
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        private readonly HashSet<string> _categories = new HashSet<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { ComponentType = type; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public Bundle Extras { get; private set; }
        public Type ComponentType { get; }
        public ICollection<string> Categories => _categories;
        public ActivityFlags Flags { get; set; }

        public Intent AddCategory(string category) { _categories.Add(category); return this; }
        public bool HasCategory(string category) => _categories.Contains(category);
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        private Bundle EnsureExtras() => Extras ??= new Bundle();
        public Intent PutExtra(string key, string value) { EnsureExtras().PutString(key, value); return this; }
        public Intent PutExtra(string key, int value) { EnsureExtras().PutInt(key, value); return this; }
        public Intent PutExtra(string key, long value) { EnsureExtras().PutLong(key, value); return this; }
        public Intent PutExtra(string key, bool value) { EnsureExtras().PutBoolean(key, value); return this; }
        public Intent PutExtras(Bundle extras) { EnsureExtras().PutAll(extras); return this; }
        public string GetStringExtra(string key) => Extras?.GetString(key);
        public int GetIntExtra(string key, int defaultValue) => Extras?.GetInt(key, defaultValue) ?? defaultValue;
        public long GetLongExtra(string key, long defaultValue) => Extras?.GetLong(key, defaultValue) ?? defaultValue;
        public bool GetBooleanExtra(string key, bool defaultValue) => Extras?.GetBoolean(key, defaultValue) ?? defaultValue;
        public bool HasExtra(string key) => Extras?.ContainsKey(key) ?? false;

        public override string ToString() => $"Intent {{ act={Action} dat={DataString} cat=[{string.Join(",", _categories)}] }}";
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x04000000, SingleTop = 0x20000000 }

    public partial class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { _actions.Add(action); }
        public void AddAction(string action) => _actions.Add(action);
        public bool HasAction(string action) => _actions.Contains(action);
        public bool MatchAction(string action) => action != null && _actions.Contains(action);
        public int CountActions() => _actions.Count;
    }

    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public partial interface IDialogInterface : IJavaObject { void Cancel(); void Dismiss(); }
    public partial interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel(IDialogInterface dialog); }
    public partial interface IDialogInterfaceOnClickListener : IJavaObject { void OnClick(IDialogInterface dialog, int which); }
}

namespace Android.Content.Res
{
    // The app's assets: files under Assets.Root (a folder of this machine).
    public partial class AssetManager : Java.Lang.Object
    {
        public static string Root { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
        public System.IO.Stream Open(string fileName) => System.IO.File.OpenRead(System.IO.Path.Combine(Root, fileName));
        public string[] List(string path)
        {
            var dir = System.IO.Path.Combine(Root, path);
            return System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFileSystemEntries(dir).Select(System.IO.Path.GetFileName).ToArray() : Array.Empty<string>();
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, SensorLandscape = 6, SensorPortrait = 7 }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10, KeyboardHidden = 0x20, Navigation = 0x40, Orientation = 0x80, ScreenLayout = 0x100,
        UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800, Locale = 0x4, LayoutDirection = 0x2000
    }

    [Flags]
    public enum PackageInfoFlags { Activities = 1, MetaData = 0x80 }

    public partial class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; } = 1;
        public string VersionName { get; set; } = "1.0.0";
        public long LongVersionCode => VersionCode;
    }

    // The installed package is this program; its version is set by the launcher (default 1 / 1.0.0).
    public partial class PackageManager : Java.Lang.Object
    {
        public static int InstalledVersionCode { get; set; } = 1;
        public static string InstalledVersionName { get; set; } = "1.0.0";
        public static string InstallerPackageName { get; set; }

        /// <summary>
        /// packageName is ignored in this stub; Android throws IllegalArgumentException for a
        /// package that is not installed.
        /// </summary>
        public string GetInstallerPackageName(string packageName) => InstallerPackageName;

        /// <summary>
        /// flags are ignored in this stub, so asking for Activities or MetaData fills nothing
        /// extra; Android adds those parts to the PackageInfo.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != Context.DevicePackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionCode = InstalledVersionCode, VersionName = InstalledVersionName };
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, (int)flags);

        public partial class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Net
{
    public partial class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

        // The machine's network stands for the device's: connected over Wi-Fi when the machine is online.
        public NetworkInfo ActiveNetworkInfo =>
            System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? new NetworkInfo("WIFI", true) : null;
    }

    public partial class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(string typeName, bool isConnected)
        {
            TypeName = typeName;
            IsConnected = isConnected;
        }

        public string TypeName { get; }
        public bool IsConnected { get; }
    }

    // An RFC 2396 URI, parsed with System.Uri where it is absolute.
    public partial class Uri : Java.Lang.Object
    {
        private readonly string _text;
        private readonly System.Uri _uri;

        private Uri(string text)
        {
            _text = text;
            System.Uri.TryCreate(text, UriKind.Absolute, out _uri);
        }

        public static Uri Parse(string text) => text == null ? null : new Uri(text);

        public string Scheme => _uri?.Scheme ?? (_text.Contains(':') ? _text.Substring(0, _text.IndexOf(':')) : null);
        public string Host => _uri?.Host;
        public string Path => _uri?.AbsolutePath;
        /// <summary>
        /// Gives the escaped text after '?', and an empty string for an absolute URI that has none.
        /// Android's getQuery decodes the query and returns null when it is absent.
        /// </summary>
        public string Query => _uri?.Query.TrimStart('?');
        public string GetQueryParameter(string key)
        {
            foreach (var part in (Query ?? "").Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = part.Split('=', 2);
                if (System.Uri.UnescapeDataString(kv[0]) == key) return kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1]) : "";
            }
            return null;
        }

        public override string ToString() => _text;
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string TelephonyService = "phone";
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
    }

    public partial class ContentResolver : Java.Lang.Object { }
}

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public Configuration Configuration { get; } = new Configuration();
    }

    // The screen of this machine as a phone in landscape (411dp wide at its smallest).
    public partial class Configuration : Java.Lang.Object
    {
        public int SmallestScreenWidthDp { get; set; } = 411;
    }
}

namespace Android.Provider
{
    public static partial class Settings
    {
        public static partial class Secure
        {
            public const string AndroidId = "android_id";

            // The device's settings: the Android id is a stable id of this machine.
            public static string GetString(Android.Content.ContentResolver resolver, string name) =>
                name == AndroidId ? ((uint)System.Environment.MachineName.GetHashCode()).ToString("x16") : null;
        }
    }
}

namespace Android.Telephony
{
    // No SIM on this machine: no operator.
    public partial class TelephonyManager : Java.Lang.Object
    {
        public string NetworkOperatorName => string.Empty;
        public string NetworkOperator => string.Empty;
    }
}
