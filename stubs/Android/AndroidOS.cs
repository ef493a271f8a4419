// Stand-in for Android.OS (Bundle, Build, Process, Handler/Looper, Debug, SystemClock): a Bundle is a key-value
// store; the main Looper is a queue of posted callbacks that the launcher drains; Build describes this machine.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public partial class BaseBundle : Java.Lang.Object
    {
        protected readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public BaseBundle() { }
        public BaseBundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public int Size() => Values.Count;
        public bool IsEmpty => Values.Count == 0;
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public ICollection<string> KeySet() => Values.Keys.ToList();
        public void Remove(string key) => Values.Remove(key);
        public void Clear() => Values.Clear();

        public Java.Lang.Object Get(string key) => Values.TryGetValue(key, out var v) ? Java.Lang.Boxed.From(v) : null;
        public T GetValue<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => GetValue<string>(key, null);
        public string GetString(string key, string defaultValue) => GetValue(key, defaultValue);
        public void PutInt(string key, int value) => Values[key] = value;
        public int GetInt(string key) => GetValue(key, 0);
        public int GetInt(string key, int defaultValue) => GetValue(key, defaultValue);
        public void PutLong(string key, long value) => Values[key] = value;
        public long GetLong(string key) => GetValue(key, 0L);
        public long GetLong(string key, long defaultValue) => GetValue(key, defaultValue);
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public bool GetBoolean(string key) => GetValue(key, false);
        public bool GetBoolean(string key, bool defaultValue) => GetValue(key, defaultValue);
        public void PutStringArray(string key, string[] value) => Values[key] = value;
        public string[] GetStringArray(string key) => GetValue<string[]>(key, null);
    }

    public partial class Bundle : BaseBundle
    {
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }
        public Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public void PutBundle(string key, Bundle value) => Values[key] = value;
        public Bundle GetBundle(string key) => GetValue<Bundle>(key, null);
        public void PutStringArrayList(string key, IList<string> value) => Values[key] = new Java.Util.ArrayList(value);
        public IList<string> GetStringArrayList(string key) => GetValue<Java.Util.ArrayList>(key, null)?.Cast<object>().Select(o => o?.ToString()).ToList();
        public void PutAll(Bundle other) { foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }
        public override string ToString() => "Bundle[" + string.Join(", ", Values.Select(kv => kv.Key + "=" + kv.Value)) + "]";
    }

    public partial class PersistableBundle : BaseBundle { }

    public enum BuildVersionCodes
    {
        Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Pie = 28, Q = 29, R = 30, S = 31, Tiramisu = 33
    }

    public static partial class Build
    {
        public static string Manufacturer { get; set; } = "Launcher";
        public static string Model { get; set; } = System.Environment.MachineName;
        public static string Brand { get; set; } = "Launcher";
        public static string Device { get; set; } = System.Environment.MachineName;

        public static partial class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.R;
            public static string Release { get; set; } = "11";
        }
    }

    public static partial class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>
        /// Any other pid is ignored, and our own pid exits this process; Android's KillProcess
        /// signals any process the caller may kill.
        /// </summary>
        public static void KillProcess(int pid) { if (pid == System.Environment.ProcessId) System.Environment.Exit(0); }
    }

    public static partial class Debug
    {
        public static bool IsDebuggerConnected => System.Diagnostics.Debugger.IsAttached;
        public static bool WaitingForDebugger() => false;
    }

    public static partial class SystemClock
    {
        /// <summary>
        /// Both clocks read the same counter here; on Android UptimeMillis stops during deep sleep
        /// while ElapsedRealtime keeps counting.
        /// </summary>
        public static long ElapsedRealtime() => System.Environment.TickCount64;
        public static long UptimeMillis() => System.Environment.TickCount64;
    }

    public partial interface IBinder : IJavaObject { }

    // The main thread's message queue: Handler.Post queues; the launcher (the main thread) drains it.
    public partial class Looper : Java.Lang.Object
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        public static Looper MainLooper { get; } = new Looper();
        public static Looper MyLooper() => MainLooper;
        public Java.Lang.Thread Thread { get; private set; }

        /// <summary>
        /// Prepare binds nothing, and MyLooper always gives the main looper; on Android MyLooper
        /// returns the calling thread's own looper, or null if it has none.
        /// </summary>
        public static void Prepare() { }
        public static void PrepareMainLooper() => MainLooper.Thread = Java.Lang.Thread.CurrentThread();

        internal void Enqueue(Action action) => _queue.Add(action);

        // Runs the callbacks queued so far (and those they queue); returns how many ran.
        public int RunPending()
        {
            int n = 0;
            while (_queue.TryTake(out var a)) { a(); n++; }
            return n;
        }
    }

    public partial class Handler : Java.Lang.Object
    {
        public Looper Looper { get; }
        public Handler() : this(Looper.MainLooper) { }
        public Handler(Looper looper) { Looper = looper ?? Looper.MainLooper; }

        public bool Post(Action action) { Looper.Enqueue(action); return true; }
        public bool Post(Java.Lang.IRunnable r) { Looper.Enqueue(r.Run); return true; }
        public bool PostDelayed(Action action, long delayMillis)
        {
            System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ => Looper.Enqueue(action));
            return true;
        }
    }
}

namespace Android.OS
{
    // The device's storage: the data folder of this machine.
    public static partial class Environment
    {
        public static Java.IO.File DataDirectory => new Java.IO.File(Android.Content.Context.DeviceDataDir);
    }

    public partial class StatFs : Java.Lang.Object
    {
        private readonly System.IO.DriveInfo _drive;
        public StatFs(string path) { _drive = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(path))); }
        public long TotalBytes => _drive.TotalSize;
        public long AvailableBytes => _drive.AvailableFreeSpace;
        public long FreeBytes => _drive.TotalFreeSpace;
    }
}
