// Stand-in for Android.App: Application, Activity, Service, the manifest attributes ([Application], [Activity],
// [IntentFilter], [MetaData], [Service]) and the system services ActivityManager / NotificationManager.
// Lifecycle methods keep the state they report; the launcher (stubs/Launcher) drives them through Perform*.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        public static Context Context { get; private set; }
        public static string ProcessName { get; set; } = Context.DevicePackageName;

        public Application() { Context = this; }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Context = this; }

        public override Context ApplicationContext => this;
        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
    }

    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public enum ActivityState { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

    public partial class Activity : ContextWrapper
    {
        public static readonly List<Intent> StartedIntents = new List<Intent>();

        public Activity() { }
        protected Activity(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Intent Intent { get; set; } = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
        public Application Application => Application.Context as Application;
        public ActivityState State { get; private set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed => State == ActivityState.Destroyed;
        public bool HasWindowFocus { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) => State = ActivityState.Created;
        protected virtual void OnStart() => State = ActivityState.Started;
        protected virtual void OnResume() => State = ActivityState.Resumed;
        protected virtual void OnPause() => State = ActivityState.Paused;
        protected virtual void OnStop() => State = ActivityState.Stopped;
        protected virtual void OnDestroy() => State = ActivityState.Destroyed;
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnSaveInstanceState(Bundle outState, PersistableBundle outPersistentState) => OnSaveInstanceState(outState);
        public virtual void OnWindowFocusChanged(bool hasFocus) => HasWindowFocus = hasFocus;
        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// Finish, FinishAffinity and FinishAndRemoveTask only set IsFinishing in this stub;
        /// Android would also go on to pause, stop and destroy the activity, which happens here
        /// only when the launcher calls the Perform methods.
        /// </summary>
        public virtual void Finish() => IsFinishing = true;
        public virtual void FinishAffinity() => IsFinishing = true;
        public virtual void FinishAndRemoveTask() => IsFinishing = true;
        /// <summary>
        /// This stub always posts the action to the main looper, while Android's RunOnUiThread runs
        /// it at once when called on the UI thread.
        /// </summary>
        public void RunOnUiThread(Action action) => new Handler(Looper.MainLooper).Post(action);

        /// <summary>When the activity reported that its first usable screen is drawn (ReportFullyDrawn), else null.</summary>
        public DateTime? FullyDrawnAt { get; private set; }
        public event Action<Activity> FullyDrawn;

        /// <summary>The app tells the system its first usable screen is drawn (the launch ends there); the first report counts.</summary>
        public virtual void ReportFullyDrawn()
        {
            if (FullyDrawnAt != null) return;
            FullyDrawnAt = DateTime.UtcNow;
            FullyDrawn?.Invoke(this);
        }
        /// <summary>
        /// requestCode is ignored and OnActivityResult is never called back in this stub; Android
        /// returns the started activity's result to this one.
        /// </summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);

        // What Android's ActivityThread does: the launcher calls these.
        public void PerformCreate(Bundle savedInstanceState) => Check(() => OnCreate(savedInstanceState), ActivityState.Created);
        public void PerformStart() => Check(OnStart, ActivityState.Started);
        public void PerformResume() { Check(OnResume, ActivityState.Resumed); OnWindowFocusChanged(true); }
        public void PerformNewIntent(Intent intent) { Intent = intent; OnNewIntent(intent); }
        public void PerformPause() { OnWindowFocusChanged(false); Check(OnPause, ActivityState.Paused); }
        public void PerformStop() => Check(OnStop, ActivityState.Stopped);
        public void PerformDestroy() => Check(OnDestroy, ActivityState.Destroyed);

        private void Check(Action step, ActivityState expected)
        {
            step();
            if (State != expected)
                throw new SuperNotCalledException($"{GetType().Name} did not call through to super for {expected}");
        }
    }

    public partial class SuperNotCalledException : Java.Lang.RuntimeException
    {
        public SuperNotCalledException(string message) : base(message) { }
    }

    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    [Flags]
    public enum StartCommandFlags { None = 0, Redelivery = 1, Retry = 2 }

    public abstract partial class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        /// <summary>
        /// This stub calls OnDestroy directly and synchronously; Android only asks the system to
        /// stop the service, which destroys it later.
        /// </summary>
        public void StopSelf() => OnDestroy();
    }

    public partial class ActivityManager : Java.Lang.Object
    {
        public static ActivityManager FromContext(Context context) => context?.GetSystemService(Context.ActivityService) as ActivityManager;

        // This process is the one app process, in the foreground.
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { Pid = Process.MyPid(), ProcessName = Application.ProcessName, Importance = Importance.Foreground }
        };

        // The memory of this machine as the device's.
        public void GetMemoryInfo(MemoryInfo outInfo)
        {
            var gc = GC.GetGCMemoryInfo();
            outInfo.TotalMem = gc.TotalAvailableMemoryBytes;
            outInfo.AvailMem = Math.Max(0, gc.TotalAvailableMemoryBytes - gc.MemoryLoadBytes);
            outInfo.LowMemory = gc.MemoryLoadBytes > gc.HighMemoryLoadThresholdBytes;
        }

        public partial class MemoryInfo : Java.Lang.Object
        {
            public long TotalMem { get; set; }
            public long AvailMem { get; set; }
            public bool LowMemory { get; set; }
        }

        /// <summary>
        /// This stub always returns an empty list, whatever the arguments; Android returns the
        /// package's recorded process exits, up to maxNum.
        /// </summary>
        public IList<ApplicationExitInfo> GetHistoricalProcessExitReasons(string packageName, int pid, int maxNum) => new List<ApplicationExitInfo>();

        public enum Importance { Foreground = 100, Visible = 200, Service = 300, Cached = 400, Gone = 1000 }

        public partial class RunningAppProcessInfo : Java.Lang.Object
        {
            public int Pid { get; set; }
            public string ProcessName { get; set; }
            public Importance Importance { get; set; }
        }
    }

    public partial class ApplicationExitInfo : Java.Lang.Object
    {
        public string ProcessName { get; set; }
        public int Pid { get; set; }
        public long Timestamp { get; set; }
        public int Reason { get; set; }
        public string Description { get; set; }
        // The trace of the exit (a native crash's tombstone); no exit here left one.
        public System.IO.Stream TraceInputStream { get; set; }
    }

    // Notifications posted by id; CancelAll clears them.
    public partial class NotificationManager : Java.Lang.Object
    {
        public readonly Dictionary<int, Java.Lang.Object> Active = new Dictionary<int, Java.Lang.Object>();
        public void Notify(int id, Java.Lang.Object notification) { lock (Active) Active[id] = notification; }
        public void Cancel(int id) { lock (Active) Active.Remove(id); }
        public void CancelAll() { lock (Active) Active.Clear(); }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool LargeHeap { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public string Process { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public string[] Actions { get; }
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataScheme { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataPath { get; set; }
        public string DataMimeType { get; set; }
        public bool AutoVerify { get; set; }
        public int Priority { get; set; }

        // Android's intent resolution for a VIEW intent: action, categories, scheme, host, path prefix.
        public bool Matches(Intent intent)
        {
            // An intent with no action fails here, and DataPath and DataMimeType are never
            // checked. An intent carrying data also still matches a filter with no data fields.
            // Android passes an action-less intent when the filter has an action and tests the
            // data type, and a filter with no data does not match an intent with a URI.
            if (Array.IndexOf(Actions, intent.Action) < 0) return false;
            foreach (var c in intent.Categories)
                if (Categories == null || Array.IndexOf(Categories, c) < 0) return false;
            var data = intent.Data;
            if (DataScheme != null && data?.Scheme != DataScheme) return false;
            if (DataHost != null && data?.Host != DataHost) return false;
            if (DataPathPrefix != null && !(data?.Path ?? "").StartsWith(DataPathPrefix, StringComparison.Ordinal)) return false;
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed partial class MetaDataAttribute : Attribute
    {
        public string Name { get; }
        public MetaDataAttribute(string name) { Name = name; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }
}
