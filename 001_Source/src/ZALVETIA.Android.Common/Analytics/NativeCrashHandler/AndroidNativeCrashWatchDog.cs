/*
 * Android service running in its own process that watches the game process after
 * AndroidNativeCrashHandler starts it. OnCreate launches a background loop, and OnStartCommand
 * records the pid, the logcat output path and the start time. The loop polls every five seconds
 * until the pid drops out of the running process list. It then reads that process's last exit
 * record, and on a native crash it dumps logcat entries since monitoring began. In every outcome
 * the service stops itself, and OnDestroy cancels the loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Core.Utils;
using Java.Lang;
using Slots.Common.Utils;
using XLog;
using ActivityManager = Android.App.ActivityManager;
using Process = Android.OS.Process;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
	[Service(Process = ":AndroidNativeCrashWatchDog", Exported = false)]
	internal class AndroidNativeCrashWatchDog : global::Android.App.Service
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidNativeCrashWatchDog));

		public const string ProcessIdKey = "ProcessIdKey";
		public const string LogDirectoryPathKey = "LogDirectoryPathKey";

		private CancellationTokenSource _tokenSource;
		private int _processId;
		private string _logFilePath;
		private DateTime _startTime;

		private ActivityManager ActivityManager => ActivityManager.FromContext(ApplicationContext);

		public override IBinder OnBind(Intent intent)
		{
			// No binding support
			return null;
		}

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			// -1 when the extra is absent. No process matches it, so the loop ends at its first
			// check.
			_processId = intent.GetIntExtra(ProcessIdKey, -1);
			_logFilePath = Path.Combine(intent.GetStringExtra(LogDirectoryPathKey), "logcat.log");
			_startTime = DateTime.Now;

			Log.Info($"Starting to monitor process {_processId}");

			// NotSticky: if the system kills this service, it is not recreated until another
			// intent arrives.
			return StartCommandResult.NotSticky;
		}

		public override void OnCreate()
		{
			base.OnCreate();

			var tokenSource = new CancellationTokenSource();
			var token = tokenSource.Token;
			Task.Run(() => { Run(token); }, CancellationToken.None).AvoidUnobserved();

			_tokenSource = tokenSource;
		}

		public override void OnDestroy()
		{
			// Cancelling makes a pending delay throw OperationCanceledException, which Run
			// swallows.
			_tokenSource.CancelAndDisposeSafe(nameof(OnDestroy));

			base.OnDestroy();
		}

		private async void Run(CancellationToken token)
		{
			try
			{
				await WaitUntilProcessExitedAsync(token);

				if (DidProcessCrash(_processId))
				{
					Log.Info($"Process {_processId} crashed, saving the log");
					await WriteLogAsync(_startTime, _logFilePath);
				}
				else
				{
					Log.Info($"Process {_processId} exited, stopping");
				}
			}
			catch (OperationCanceledException) { }
			catch (System.Exception exception)
			{
				Log.Error($"Monitoring error: {exception}");
			}

			// Reached after a normal exit, a crash, a cancellation or an error alike.
			StopSelf();
		}

		private async Task WaitUntilProcessExitedAsync(CancellationToken token)
		{
			const int TimeoutMs = 5000;
			while (!token.IsCancellationRequested)
			{
				// The delay comes before the first check, by which time OnStartCommand has
				// normally stored _processId.
				await Task.Delay(TimeoutMs, token);
				
				if (!IsProcessAlive(_processId))
				{
					break;
				}
				else
				{
					Log.Debug($"Process {_processId} is alive");
				}
			}
		}

		private bool IsProcessAlive(int id)
		{
			var processes = ActivityManager.RunningAppProcesses;
			return processes?.FirstOrDefault(p => p.Pid == id) != null;
		}

		private bool DidProcessCrash(int id)
		{
			// Requests at most one exit record for this pid, an API available from Android 11,
			// matching the caller's version check. ExitInfoFinder receives null when no record
			// exists.
			var exitInfo = ActivityManager
				.GetHistoricalProcessExitReasons(PackageName, id, 1)
				?.FirstOrDefault();
			Log.Trace(exitInfo != null
				? $"Got exit info with reason {exitInfo.Reason}"
				: "Did not get exit info!!");

			return ExitInfoFinder.IsNativeCrash(exitInfo);
		}

		private Task WriteLogAsync(DateTime startTime, string filePath)
		{
			// "-T" limits output to entries since monitoring started, and "-d" dumps and exits so
			// WaitForAsync completes.
			return new ProcessBuilder()
				.Command(
					"logcat",
					$"{PackageName}:V", // Filter by our package name/tag
					"-v", "threadtime", // Output format
					"-T", startTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), // Start time
					"-f", filePath, // Output file
					"-d") // Dump logcat and exit
				.Start()
				.WaitForAsync();
		}
	}
}
