/*
 * Uploads native crash reports left on disk by earlier sessions to the App Center crash collector.
 * Each subdirectory of the logs directory is one crash, named by its crash id, holding
 * session-info.json, platform-info.json and optionally logcat.log and a .dmp minidump. On API 31
 * and later, with the config flag on, the system tombstone for the recorded process id is added.
 * SendCrashesAsync visits the directories one at a time, and SendCrashAsync reads them through
 * NativeCrashStorage, builds the request with AppCenterDtoFactory and posts it. A directory is
 * deleted once sent or found unusable, and kept when an exception interrupts it, so a later call
 * retries it.
 */
using ZALVETIA.Common.Analytics.CrashSender;
using ApiCommunication.Network;
using Core.Http;
using Core.Storage;
using Monosyne.Ext;
using Newtonsoft.Json;
using ProtoBuf;
using Slots.Common.Config;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

public class AppCenterNativeCrashSender
{
	private readonly string _appCenterApiKey;
	private readonly IHttpService _httpService;
	private readonly IDirectory _logsDirectory;
	private readonly IDynamicConfig _dynamicConfig;

	private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AppCenterNativeCrashSender));
	/// <summary>
	/// Both conditions must hold: the tombstone trace stream is only read on API 31 and later, and
	/// the dynamic config flag can switch it off there.
	/// </summary>
	private bool SendTombstones => OperatingSystem.IsAndroidVersionAtLeast(31) && _dynamicConfig.GetValue<bool>("native_crashes_reporting:send_tombstones_enabled");

	public AppCenterNativeCrashSender(string appCenterApiKey,
		IHttpService httpService,
		IDirectory logsDirectory,
		IDynamicConfig dynamicConfig)
	{
		_appCenterApiKey = appCenterApiKey;
		_httpService = httpService;
		_logsDirectory = logsDirectory;
		_dynamicConfig = dynamicConfig;
	}

	/// <summary>
	/// Directories are processed one after another, each awaited before the next, so a slow upload
	/// delays the rest.
	/// </summary>
	public async Task SendCrashesAsync(string currentSessionCrashId)
	{
		if (!_logsDirectory.Exists)
		{
			return;
		}

		foreach (var directory in _logsDirectory.GetDirectories("*"))
		{
			string crashId = Path.GetFileName(directory.Path);
			// The directory of the running session is skipped because its crash, if any, has not
			// happened yet.
			if (crashId != currentSessionCrashId)
			{
				await SendCrashAsync(crashId, directory);
			}
		}
	}

	private async Task SendCrashAsync(string crashId, IDirectory crashDirectory)
	{
		try
		{
			// Declared here because the short-circuit && below may never call TryReadTombstone,
			// and then the variable must still hold a value.
			Tombstone tombstone = default;
			if (!TryReadSessionInfo(crashDirectory, out var sessionInfo))
			{
				Log.Warn($"Can't get session info for native crash log {crashId} or it's not valid");
				// Unreadable metadata cannot be sent, so the directory is removed rather than
				// retried on every start.
				NativeCrashStorage.Delete(crashDirectory);
				return;
			}

			if (!TryReadPlatformInfo(crashDirectory, out var platformInfo))
			{
				Log.Warn($"Can't get platform info for native crash log {crashId}");
				NativeCrashStorage.Delete(crashDirectory);
				return;
			}

			// The non-short-circuit & makes each reader run even after one succeeds, so logcat,
			// minidump and tombstone are all collected. The branch is taken only when all three
			// failed.
			if (!TryReadLogcat(crashDirectory, out var logcat, out var logcatCreatedTime)
				& !TryReadMinidump(crashDirectory, out var minidump, out var minidumpCreatedTime)
				& !(SendTombstones && TryReadTombstone(sessionInfo.ProcessId, out tombstone)))
			{
				Log.Warn($"No data is available for native crash log {crashId}. It was a native crash free session.");
				NativeCrashStorage.Delete(crashDirectory);
				return;
			}

			if (logcatCreatedTime > DateTime.MinValue)
			{
				platformInfo.CrashOccuredDate = logcatCreatedTime;
			}

			// Assigned after the logcat time, so the minidump creation time wins when both files
			// exist.
			if (minidumpCreatedTime > DateTime.MinValue)
			{
				platformInfo.CrashOccuredDate = minidumpCreatedTime;
			}

			// Concatenation of user id, version and model, e.g. 42, "1.2" and "Pixel" give
			// "421.2Pixel", which StringToGuid turns into the install id.
			var installId = sessionInfo.UserId!.Value.ToString() + platformInfo.AppVersion + platformInfo.Model;

			var request = AppCenterDtoFactory.CreateCrashRequestDto(
				crashId,
				sessionInfo.UserId!.Value,
				platformInfo,
				TrimLog(logcat, 65519 - platformInfo.ToString().Length - 5),
				minidump,
				tombstone,
				Log);

			Log.Trace($"Sending native crash log to app center ({crashId})");
			await SendCrashToAppCenterAsync(AppCenterCrashSender.StringToGuid(installId), request);
			Log.Trace($"Sending native crash log to app center ({crashId}) completed successfully.");

			// Deleted only after the upload returned, so a failed send leaves the files for the
			// next run.
			NativeCrashStorage.Delete(crashDirectory);
		}
		catch (Exception e)
		{
			// Errors are logged and swallowed so one bad crash does not stop the loop in
			// SendCrashesAsync; the directory stays on disk.
			Log.Error($"An error occurred when trying to send native crash log {crashId}", e);
		}
	}

	private static bool TryReadSessionInfo(IDirectory crashDirectory, out CrashSessionInfo sessionInfo, Logger log = default)
	{
		// A session without a user id counts as invalid, which is what makes the UserId!.Value
		// reads in SendCrashAsync hold.
		return crashDirectory.TryReadJsonFile("session-info.json", out sessionInfo, log) && sessionInfo.UserId.HasValue;
	}

	private static bool TryReadPlatformInfo(IDirectory crashDirectory, out CrashPlatformInfo platformInfo, Logger log = default)
	{
		return crashDirectory.TryReadJsonFile("platform-info.json", out platformInfo, log);
	}

	/// <summary>
	/// These readers are called without a logger, so their read failures are not logged.
	/// createdTime stays DateTime.MinValue on failure, which SendCrashAsync uses as "no date".
	/// </summary>
	private static bool TryReadLogcat(IDirectory crashDirectory, out string logcat, out DateTime createdTime, Logger log = default)
	{
		createdTime = DateTime.MinValue;
		var logcatFile = crashDirectory.File("logcat.log");
		if (logcatFile.TryReadFile(out logcat, log))
		{
			createdTime = logcatFile.CreationTime;
			return true;
		}

		return false;
	}

	private static bool TryReadMinidump(IDirectory crashDirectory, out byte[] minidump, out DateTime createdTime, Logger log = default)
	{
		minidump = default;
		createdTime = DateTime.MinValue;
		// Only the first .dmp file found is used. Its creation time is reported even when reading
		// its bytes then fails.
		if (crashDirectory.GetFiles("*.dmp").TryGetFirstElement(out var minidumpFile))
		{
			createdTime = minidumpFile.CreationTime;
			return minidumpFile.TryReadFileBytes(out minidump, log);
		}

		return false;
	}

	/// <summary>
	/// Takes the newest exit record of this package with the given pid and deserializes its trace
	/// stream as a protobuf Tombstone. Any exception becomes a false result.
	/// </summary>
	private static bool TryReadTombstone(int processId, out Tombstone tombstone, Logger log = default)
	{
		tombstone = default;
		try
		{
			if (ExitInfoFinder.TryGetLastExitInfo(global::Android.App.Application.Context, out var exitInfo, processId)
				&& exitInfo.IsNativeCrash())
			{
				using var traceStream = exitInfo.TraceInputStream;
				if (traceStream != null)
				{
					tombstone = Serializer.Deserialize<Tombstone>(traceStream);
					return true;
				}
			}

			return false;
		}
		catch (Exception e)
		{
			log?.Error("Failed to read tombstone", e);
			return false;
		}
	}

	/// <summary>
	/// Keeps the last maxSize characters; null, empty or short logs are returned unchanged.
	/// </summary>
	private static string TrimLog(string log, int maxSize)
	{
		if (!string.IsNullOrEmpty(log) && log.Length > maxSize)
		{
			return log.Substring(log.Length - maxSize);
		}

		return log;
	}

	private async Task SendCrashToAppCenterAsync<T>(Guid installId, T request)
	{
		// The request body is serialized to JSON with Newtonsoft and sent compressed.
		var httpRequest = new HttpRequest(
			HttpMethod.Post,
			AppCenterCrashSender.CrashCollectorUrl,
			request,
			RequestPlacement.Body,
			o => JsonConvert.SerializeObject(o),
			"application/json",
			compression: true);
		var response = await _httpService.GetStringResponse(
			httpRequest,
			CancellationToken.None,
			c =>
			{
				c.DefaultRequestHeaders.Add("app-secret", _appCenterApiKey);
				c.DefaultRequestHeaders.Add("install-id", installId.ToString());
				c.Timeout = AppCenterCrashSender.DefaultTimeout;
			})
			.ConfigureAwait(false);
		// If this throws, the exception reaches the catch in SendCrashAsync and the crash
		// directory is kept.
		response.EnsureSuccess();
	}
}
