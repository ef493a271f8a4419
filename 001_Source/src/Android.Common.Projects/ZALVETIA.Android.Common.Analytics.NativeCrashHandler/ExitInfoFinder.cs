/*
 * Finds the most recent ApplicationExitInfo for this app and tells whether it ended in a native
 * crash. Both methods return false below API 30, where exit info is not available.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;
using System.Linq;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

internal static class ExitInfoFinder
{
	/// <summary>
	/// Compared against ApplicationExitInfo.Reason; a process killed by a signal also counts as a
	/// native crash.
	/// </summary>
	private const int ReasonSignaled = 2;
	private const int ReasonCrashNative = 5;

	public static bool TryGetLastExitInfo(Context context, out ApplicationExitInfo exitInfo, int? pid = default)
	{
		exitInfo = default;
		if (!OperatingSystem.IsAndroidVersionAtLeast(30))
		{
			return false;
		}

		var packageName = context.PackageName;
		var activityManager = (context as Context)?.GetSystemService(Context.ActivityService) as ActivityManager;
		// Null package, pid 0 and max 0 ask for every stored record of the caller's package. Only
		// the main process, whose name equals the package name, is kept, optionally narrowed to
		// one pid, and the newest by timestamp is taken.
		exitInfo = activityManager?.GetHistoricalProcessExitReasons(null, 0, 0)
				.Where(x => x.ProcessName == packageName && (!pid.HasValue || x.Pid == pid))
				.OrderByDescending(x => x.Timestamp)
				.FirstOrDefault();

		if (exitInfo != null)
		{
			return true;
		}

		return false;
	}

	public static bool IsNativeCrash(this ApplicationExitInfo exitInfo)
	{
		return OperatingSystem.IsAndroidVersionAtLeast(30)
			&& exitInfo != null && (exitInfo.Reason == ReasonCrashNative || exitInfo.Reason == ReasonSignaled);
	}
}
