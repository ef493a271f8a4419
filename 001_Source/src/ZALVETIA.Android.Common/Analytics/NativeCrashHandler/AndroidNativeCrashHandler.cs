/*
 * Sets up native crash capture when a segmentation feature is enabled. Initialize creates a
 * per-launch subdirectory named by a new GUID and writes session and platform JSON into it. It
 * then subscribes to events, schedules Breakpad setup on the main thread and may start an
 * out-of-process watchdog service. Finally it asks the sender to send crashes, passing the new id.
 * An authentication change rewrites session-info.json with the new user id, and a game resume
 * tries to start the watchdog again. Dispose only unsubscribes from the event aggregator.
 */
using System;
using System.IO;
using System.Linq;
using Android.OS;
using Core.Storage;
using ZALVETIA.Common.Analytics;
using ZALVETIA.Common.Analytics.CrashSender;
using ZALVETIA.Common.Logging;
using Monosyne;
using Playtika.Breakpad.Xamarin.Android;
using Slots.Common;
using Slots.Common.Authentication;
using Slots.Common.Config;
using Slots.Common.Events;
using Slots.Common.Utils;
using XLog;
using ActivityManager = Android.App.ActivityManager;
using Application = Android.App.Application;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
	public class AndroidNativeCrashHandler : 
		IDisposable,
		IListener<AuthenticationSessionChangedEvent>,
		IListener<GameResumedEvent>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidNativeCrashHandler));

		private readonly IDirectory _logsDirectory;
		private readonly IDynamicConfig _dynamicConfig;
		private readonly ISegmentationClientController _segmentationClientController;
		private readonly CrashPlatformInfoFactory _platformInfoFactory;
		private readonly AppCenterNativeCrashSender _sender;
		private readonly IGameSession _session;
		private readonly IEventAggregator _eventAggregator;
		private readonly Monosyne.Threading.IThreadEnvironment _mainThread;

		/// <summary>
		/// Set in Initialize before the listener is added, so both Handle methods write into this
		/// launch's directory.
		/// </summary>
		private IDirectory _sessionLogsDirectory;

		/// <summary>
		/// Checked once at the start of Initialize. When it is off, no directory, listener,
		/// Breakpad or send is set up.
		/// </summary>
		private bool NativeCrashReportingEnabled => _segmentationClientController.IsFeatureEnabled("native_crashes_reporting:native_crash_reporting_percent_enabled");

		/// <summary>
		/// BuildVersionCodes.R is Android 11. Both the OS level and the dynamic config flag are
		/// required.
		/// </summary>
		private bool OutOfProcessMonitorEnabled =>
			(int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.R
			&& _dynamicConfig.GetValue<bool>("native_crashes_reporting:out_of_process_monitor_enabled");

		public AndroidNativeCrashHandler(
			IDirectory logsDirectory,
			IDynamicConfig dynamicConfig,
			ISegmentationClientController segmentationClientController,
			CrashPlatformInfoFactory platformInfoFactory,
			AppCenterNativeCrashSender sender,
			IGameSession session,
			IEventAggregator eventAggregator,
			Game game)
		{
			_logsDirectory = logsDirectory;
			_dynamicConfig = dynamicConfig;
			_segmentationClientController = segmentationClientController;
			_platformInfoFactory = platformInfoFactory;
			_sender = sender;
			_session = session;
			_eventAggregator = eventAggregator;
			_mainThread = game.Platform.MainThreadEnvironment;
		}

		public async void Initialize()
		{
			if (!NativeCrashReportingEnabled)
			{
				return;
			}

			// This id names the session log directory and is also passed to SendCrashesAsync.
			var crashId = Guid.NewGuid().ToString();

			try
			{
				var processId = Process.MyPid();
				var platformInfo = _platformInfoFactory.CreateCrashPlatformInfo();

				_sessionLogsDirectory = _logsDirectory.Subdirectory(crashId);
				_sessionLogsDirectory.Create();
				// The user id is null when there is no session; AuthenticationSessionChangedEvent
				// later rewrites the file.
				NativeCrashStorage.TryWriteJsonFile(_sessionLogsDirectory, "session-info.json",
					new CrashSessionInfo(_session?.SessionInfo?.userDbId, processId), Log);
				NativeCrashStorage.TryWriteJsonFile(_sessionLogsDirectory, "platform-info.json", platformInfo, Log);

				// Added after the directory exists, so Handle never writes into a missing
				// directory.
				_eventAggregator.AddListener(this);

				// We need to initialize the Breakpad handler from the main thread!
				_mainThread.MarshalAsync(() =>
				{
					Log.Trace("Initializing Breakpad crash handler...");
					InitializeBreakpad();
					Log.Trace("Breakpad crash handler initialized");
				});

				// Can't call StartService from a background thread on Android 12+!
				// https://developer.android.com/about/versions/12/behavior-changes-12#fgs-launch-restrictions
				if (OutOfProcessMonitorEnabled)
				{
					StartCrashWatchDogService(processId);
				}
			}
			catch (Exception exception)
			{
				Log.Error("An error occurred when trying to initialize the native crash handler", exception);
			}

			// Runs even if setup above threw, because it sits after the catch.
			await _sender.SendCrashesAsync(crashId);
		}

		private void InitializeBreakpad()
		{
			// Breakpad needs to run on the main (UI) thread on Android 10 and above. Otherwise,
			// the crash log save operation times out because it runs on the main thread, but was
			// initialized from a background thread.
			Breakpad.Initialize(_sessionLogsDirectory.Path);
		}

		/// <summary>
		/// Called at startup and on each GameResumedEvent. Any failure only logs a warning.
		/// </summary>
		private void StartCrashWatchDogService(int processId)
		{
			try
			{
				var context = Application.Context;
				// Don't start the OOP monitor if the app is in the background.
				// Otherwise, we risk double counting the crashes.
				if (IsAppInForeground(context, processId))
				{
					// The watchdog reads these two extras in OnStartCommand to learn which process
					// to watch and where to write logcat.log.
					var intent = new global::Android.Content.Intent(context, typeof(AndroidNativeCrashWatchDog))
						.PutExtra(AndroidNativeCrashWatchDog.ProcessIdKey, processId)
						.PutExtra(AndroidNativeCrashWatchDog.LogDirectoryPathKey, _sessionLogsDirectory.Path);
					context.StartService(intent);
				}
			}
			catch (Exception e)
			{
				Log.Warn("Failed to start CrashWatchdogService", e);
			}
		}

		/// <summary>
		/// Returns true only when the process appears in the running list with importance at most
		/// 100; a lower value means more important. A missing list, a missing process, or
		/// importance 200 all give false.
		/// </summary>
		private static bool IsAppInForeground(global::Android.Content.Context context, int mainProcessId)
		{
			var processes = ActivityManager.FromContext(context)?.RunningAppProcesses;
			if (processes != null)
			{
				var process = processes.FirstOrDefault(process => process.Pid == mainProcessId);
				// The RunningAppProcessInfo.ImportanceForeground is only suitable for ActivityManager.GetRunningAppProcesses
				// API, because the given process is the current (foreground) process itself.
				const int ImportanceForeground = 100;
				if (process != null && (int)process.Importance <= ImportanceForeground)
				{
					return true;
				}
			}
			return false;
		}

		public void Handle(AuthenticationSessionChangedEvent message)
		{
			// A null message or session writes a null user id alongside the current pid.
			NativeCrashStorage.TryWriteJsonFile(_sessionLogsDirectory, "session-info.json",
				new CrashSessionInfo(message?.SessionInfo?.userDbId, Process.MyPid()), Log);
		}

		public void Handle(GameResumedEvent message)
		{
			if (OutOfProcessMonitorEnabled)
			{
				StartCrashWatchDogService(Process.MyPid());
			}
		}

		public void Dispose()
		{
			_eventAggregator.RemoveListener(this);
		}
	}
}
