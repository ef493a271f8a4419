/*
 * Sets up managed crash reporting on Android. Initialize gathers platform details and connects a
 * crash collector to an App Center sender, forwarding the sender's outcomes to the root event
 * aggregator. It then drops reports from a previous version, installs the static CrashHandler and
 * sends stored reports. CrashHandler is built with CollectAndroid as its collector and Die as the
 * step that flushes logs, finishes the activity and kills the process. Initialize and
 * CollectAndroid both return early when MainActivity reports an incorrect instance state. The
 * installer package name captured in Initialize heads every report description.
 */
using System;
using Android.Content;
using Android.OS;
using Autofac;
using BrivaRix.Android;
using Core.Crashes;
using Core.Storage;
using XStorage = Core.Storage.FileSystemStorage;
using Environment = System.Environment;
using ZALVETIA.Common.Analytics;
using ZALVETIA.Common.Analytics.CrashSender;
using ZALVETIA.Common.Bootstrapper;
using ZALVETIA.Common.Logging;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;

namespace ZALVETIA.Android.Common.Analytics
{
	public class AndroidCrashHandler : CrashHandlerBase
	{
		private static string InstallerPackageName;
		/// <summary>
		/// Assigned in Initialize before CrashHandler.Init runs, and invoked by Die.
		/// </summary>
		private static Action FinishAndroidActivity;

		private static readonly CrashHandler CrashHandler = new CrashHandler(CollectAndroid, Die, false);

		public static void Initialize(
			Context context,
			string hockeyAppId,
			string crashReportsPath,
			Monosyne.Storage.IFileStorage assetsStorage,
			Func<System.Net.Http.HttpClient> httpClientFactory,
			ILantavexDeviceInfo deviceInfo,
			RootEventAggregator rootEventAggregator,
			BrivaRix.Android.Common.IAndroidVersionCodeBuilder versionCodeBuilder,
			VersionUpdateStatus versionUpdateStatus,
			Action finishAndroidActivity)
		{
			// Returning here leaves the crash handler uninstalled and no stored reports sent.
			if (!MainActivity.IsInstanceStateCorrect)
			{
				return;
			}

			FinishAndroidActivity = finishAndroidActivity;

			XStorage storage = new XStorage();
			IDirectory crashReportsDirectory = storage.OpenDirectory(crashReportsPath);
			
			try
			{
#pragma warning disable CA1416
				// If this throws or yields null, InstallerPackageName stays null and
				// DescriptionLoader reports SIDE_LOADED.
				InstallerPackageName = context.PackageManager!.GetInstallerPackageName(context.PackageName);
#pragma warning restore CA1416 
			}
			catch (Exception e)
			{
				Log.Warn("Failed to retrieve installer package name.", e);
			}

			try
			{
				var packageInfo = context.PackageManager!.GetPackageInfo(context.PackageName!, 0);

				var crashPlatformInfo = new CrashPlatformInfo
				{
					AppPackageName = packageInfo!.PackageName,
					AppVersion = deviceInfo.ApplicationVersion,
					AppVersionName = versionCodeBuilder.GetVersionCode(packageInfo.VersionCode, deviceInfo.ApplicationVersion),
					Manufacturer = Build.Manufacturer,
					Model = Build.Model,
					OsPlatform = "Windows",
					OsVersionKey = "Windows",
					OsVersion = Build.VERSION.Release,
					Architecture = deviceInfo.SystemArchitecture,
					SdkName = "custom.winforms",
					SdkVersion = "1.0.0",
					GitInfo = GetGitInfo(assetsStorage),
					ApplicationStartDate = DateTime.UtcNow
				};

				var platformStorage = new PlatformStorage(crashReportsDirectory);
				var crashSender = new AppCenterCrashSender(hockeyAppId, httpClientFactory);
				// Both outcomes of each send are forwarded to the root event aggregator as events.
				crashSender.CrashSent += rootEventAggregator.CrashSent.Raise;
				crashSender.CrashSendFailed += (_, ex) =>
				{
					rootEventAggregator.CrashSendingFailed.Raise(ex);
				};

				var crashCollector = CrashCollector.Init(platformStorage, InitializePlatformInfoWriter(crashPlatformInfo), crashSender);
				crashCollector.SetExceptionWriter(new MonoExceptionWriter());
				crashCollector.SetDescriptionLoader(DescriptionLoader);
				crashCollector.SetContactInfo(null, $"Ver: {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.Revision}");
				// Deletion runs only when versionUpdateStatus reports an update, so older reports
				// are removed before SendCrashes runs.
				versionUpdateStatus.ExecuteActionIfVersionWasUpdated(DeleteCrashesFromPreviousVersion);

				// Installed only after the collector is fully configured, because CollectAndroid
				// dereferences CrashCollector.Current.
				CrashHandler.Init();

				SendCrashes();
			}
			catch (Exception e)
			{
				Log.Error("Failed to setup crash logging", e);
			}
		}

		private static void Die()
		{
			// Logs are flushed before the process is killed so the last entries reach storage.
			// Environment.Exit(10) is reached only if Kill returns.
			XLog.LogManager.Default?.Flush();
			FinishAndroidActivity();
			System.Diagnostics.Process.GetCurrentProcess().Kill();
			Environment.Exit(10);
		}

		public static void CollectAndroid(Exception e)
		{
			try
			{
				// The subscription is attached only while collecting. The finally block removes it
				// even when the state check returns early.
				CrashCollector.Current!.InternalExceptionOccured += OnCrashCollectorInternalExceptionOccured;
				CrashCollectorHelper.SetLastLoginUserId();

				if (!MainActivity.IsInstanceStateCorrect)
				{
					return;
				}

				CrashCollector.Current.Collect(e);
			}
			catch (Exception ex)
			{
				Log.Error("Collect failed", ex);
			}
			finally
			{
				CrashCollector.Current!.InternalExceptionOccured -= OnCrashCollectorInternalExceptionOccured;
			}
		}

		private static string DescriptionLoader(Exception exception)
		{
			// The description is the installer line, a blank line, then App Center's description
			// text for the exception.
			return $"Package Installer Name: {InstallerPackageName ?? "SIDE_LOADED"}\r\n\r\n" +
				$"{AppCenterDescriptionProvider.Load(exception)}";
		}
	}
}
