/*
 * Builds the CrashPlatformInfo record that describes the app and device for a crash report. It
 * combines the Android package info, device info, a version code built by
 * AndroidVersionCodeBuilder, git info read from the asset storage and the config stage name, and
 * fills the SDK and OS identity fields with fixed strings. ApplicationStartDate is stamped with
 * the current UTC time at the moment of the call.
 */
using Android.Content;
using Android.Content.PM;
using BrivaRix.Android.Common;
using ZALVETIA.Common.Analytics.CrashSender;
using Monosyne;
using Monosyne.Platform;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using System;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler;

public class CrashPlatformInfoFactory
{
	private readonly Context _androidContext;
	private readonly ILantavexDeviceInfo _deviceInfo;
	private readonly IPlatform _platform;
	private readonly IDynamicConfig _dynamicConfig;
	private readonly IAndroidVersionCodeBuilder _versionCodeBuilder;

	public CrashPlatformInfoFactory(
		Context androidContext,
		ILantavexDeviceInfo deviceInfo,
		Game game,
		IDynamicConfig dynamicConfig)
	{
		_androidContext = androidContext;
		_deviceInfo = deviceInfo;
		_platform = game.Platform;
		_dynamicConfig = dynamicConfig;
		_versionCodeBuilder = new AndroidVersionCodeBuilder();
	}

	public CrashPlatformInfo CreateCrashPlatformInfo()
	{
		// Package info is looked up for the app's own package with no extra flags on each call.
		var packageInfo = _androidContext.PackageManager.GetPackageInfo(_androidContext.PackageName, 0);
		return new CrashPlatformInfo
		{
			AppPackageName = packageInfo.PackageName,
			AppVersion = _deviceInfo.ApplicationVersion,
			AppVersionName = _versionCodeBuilder.GetVersionCode(packageInfo.VersionCode, _deviceInfo.ApplicationVersion),
			Manufacturer = "Microsoft",
			Model = global::Android.OS.Build.Model,
			OsPlatform = "Windows",
			OsVersionKey = "Windows",
			OsVersion = global::Android.OS.Build.VERSION.Release,
			Architecture = _deviceInfo.SystemArchitecture,
			SdkName = "custom.winforms",
			SdkVersion = "1.0.0",
			GitInfo = CrashHandlerBase.GetGitInfo(_platform.FileSystem.AssetStorage),
			ApplicationStartDate = DateTime.UtcNow,
			StageName = _dynamicConfig.StageName
		};
	}
}
