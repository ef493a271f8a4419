/*
 * Reads the local asset version marker and reconciles a bundle's remote asset packages against
 * saved settings and files already in storage. DownloadAssetsConfig reads a retry count and a
 * per-attempt timeout from dynamic config. DownloadAssetsInfo reads the first line of
 * "assets.version" when it is constructed. A parsed version means assets come from the server, an
 * empty line means the assets built into the app are used, and a missing or unreadable file marks
 * the state as failed. RemoteAssetsBundleInitializer takes the provider's package list for a
 * bundle and picks each package's target version. It initializes content already on disk that
 * passes the checks, sets every package's URL, then replaces the bundle's resources and saves them
 * to settings.
 */
using System;
using RemoteResources;
using XLog;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class DownloadAssetsConfig
    {
        public readonly int MaxAttempts;
        public readonly TimeSpan AttemptTimeOut;

        public DownloadAssetsConfig(Config.IDynamicConfig dynamicConfig)
        {
            // The config stores integers as long, so the value is narrowed to int here.
            MaxAttempts = (int)dynamicConfig.GetValue<long>("remote_assets:max_attempts");
            // The timeout is a whole number of seconds; for example, 30 gives a 30-second
            // TimeSpan.
            AttemptTimeOut = TimeSpan.FromSeconds(dynamicConfig.GetValue<long>("remote_assets:attempt_timeout"));
        }
    }

    public class DownloadAssetsInfo
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DownloadAssetsInfo));
        private readonly Func<DeviceInfo.IKeyValueStorage> _settingsStorage;

        public const string RemoteAssetFailedKey = "IsRemoteAssetFailedKey";

        /// <summary>
        /// Stays null until a failure path sets it; IsFailed reads null as false.
        /// </summary>
        private bool? _isFailed;

        public bool IsFailed => _isFailed ?? false;
        public readonly bool DownloadFromServer;
        public readonly Version RemoteAssetsVersion;

        public DownloadAssetsInfo(Monosyne.Storage.IFileStorage assetStorage, Func<DeviceInfo.IKeyValueStorage> settingsStorage)
        {
            _settingsStorage = settingsStorage;

            // Runs inside the constructor, so FailedResult can set _isFailed before the readonly
            // fields are assigned from its result.
            var res = GetRemoteAssetsSettings(assetStorage);
            DownloadFromServer = res.Item1;
            RemoteAssetsVersion = res.Item2;
        }

        [System.Diagnostics.Conditional("DEV_BUILD")]
        private void CheckToEmulateFailed(DeviceInfo.IKeyValueStorage settingsStorage)
        {
            _isFailed = settingsStorage.Get(RemoteAssetFailedKey, false);
        }

        private Tuple<bool, Version> GetRemoteAssetsSettings(Monosyne.Storage.IFileStorage assetStorage)
        {
            Log.Debug("Getting remote assets settings");
            try
            {
                if (assetStorage.StreamExists("assets.version"))
                {
                    using (System.IO.Stream stream = assetStorage.OpenStream("assets.version"))
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
                    {
                        // Only the first line is read; anything after it is ignored.
                        string strVersion = sr.ReadLine();
                        if (string.IsNullOrEmpty(strVersion))
                        {
                            Log.Trace("Use included remote assets into build");
                            return new Tuple<bool, Version>(false, null);
                        }
                        else
                        {
                            // Version.Parse throws on malformed text such as "1.2.x". The catch
                            // below turns that into the failed result, the same as a missing file.
                            Version vs = Version.Parse(strVersion);
                            return new Tuple<bool, Version>(true, vs);
                        }
                    }
                }
                else
                {
                    Log.Trace(string.Format("\"{0}\" doesn't exist in assets storage", "assets.version"));
                    return FailedResult;
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("Unable to read file {0} settings", "assets.version"), e);
                return FailedResult;
            }
        }

        /// <summary>
        /// Reading this property has a side effect: each read sets _isFailed to true, so it may
        /// only be used on failure paths.
        /// </summary>
        private Tuple<bool, Version> FailedResult
        {
            get
            {
                _isFailed = true;
                return new Tuple<bool, Version>(false, null);
            }
        }

        public string Info
        {
            get
            {
                string remoteAssetsVersion;
                // Failed takes precedence. Every failure path returns DownloadFromServer false,
                // and true is only returned with a parsed version, so RemoteAssetsVersion is
                // non-null in the second branch.
                if (IsFailed)
                    remoteAssetsVersion = "Failed";
                else if (DownloadFromServer)
                    remoteAssetsVersion = RemoteAssetsVersion.ToString();
                else
                    remoteAssetsVersion = "Included";
                // Produces, for example, "AssetsVersion: 1.4.0" or "AssetsVersion: Included", and
                // logs the text on every read.
                string info = "AssetsVersion: " + remoteAssetsVersion;
                Log.Info(info);
                return info;
            }
        }
    }

    public class RemoteAssetsBundleInitializer : IRemoteResourceBundleInitializer<string, RemoteAssetsPackage>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RemoteAssetsBundleInitializer));

        /// <summary>
        /// Gives the reason a stored package is rejected, listed in the order the checks run in
        /// CalculatePackageCompatbility.
        /// </summary>
        private enum PackageDifference
        {
            None,
            Size,
            Version,
            Crc
        }

        private readonly IRemoteAssetsProvider _provider;
        private readonly IRemoteResourceSettings<string, RemoteAssetsPackage> _settings;
        private readonly IRemoteResourceStorage _storage;
        private readonly IRemoteResourceVerifier _verifier;
        private readonly IRemoteAssetsContentInitializer _contentInitializer;
        /// <summary>
        /// When true, the verifier check is skipped and stored packages are judged only on size and
        /// version.
        /// </summary>
        private readonly bool _skipZipHeaderVerification;

        public RemoteAssetsBundleInitializer(
            Config.DynamicConfig dynamicConfig,
            IRemoteAssetsProvider provider,
            IRemoteResourceSettings<string, RemoteAssetsPackage> settings,
            IRemoteResourceStorage storage,
            IRemoteResourceVerifier verifier,
            IRemoteAssetsContentInitializer contentInitializer
        )
        {
            _provider = provider;
            _settings = settings;
            _storage = storage;
            _verifier = verifier;
            _contentInitializer = contentInitializer;
            _skipZipHeaderVerification = dynamicConfig.GetValue<bool>("remote_resources:skip_zip_header_verification");
        }

        /// <summary>
        /// For each package the provider lists, this picks a target version and initializes content
        /// for valid files already on disk. It then assigns a URL, and finally replaces the
        /// bundle's resources and saves the list so the next run sees these versions as stored.
        /// </summary>
        public void InitializeBundle(RemoteResourceBundle<string, RemoteAssetsPackage> bundle)
        {
            string bundleId = bundle.Id;
            Log.Trace(string.Format("Initializing package [{0}]", bundleId));
            List<RemoteAssetsPackage> resources = _provider.GetRemoteResources(bundleId);
            // Saved entries are matched to current resources by bundle id plus file name, not by
            // package id.
            List<RemoteAssetsPackage> storedPackages = _settings.Get(bundleId);

            foreach (RemoteAssetsPackage resource in resources)
            {
                string expectedId = resource.BundleId;
                string expectedFileName = resource.FileName;
                string packageId = resource.PackageId;

                List<PackageVersion> versions = _provider.GetVersions(packageId);

                RemoteAssetsPackage stored = storedPackages.Find(s => s.BundleId == expectedId && s.FileName == expectedFileName);
                if (stored != null)
                {
                    // Keeps the stored version if the provider still offers it, otherwise falls
                    // back to the provider's latest version.
                    PackageVersion storedVersion = versions.FirstOrDefault(v => v.Version == stored.Version) ?? _provider.GetLastVersion(packageId);

                    resource.Version = storedVersion.Version;
                    resource.Localization = _provider.GetLocalization(packageId);

                    Log.Info(string.Format(
                        "Found stored package [{0}], version [{1}], expected version [{2}]",
                        packageId, stored.Version, resource.Version));

                    // A stored entry that is not marked downloaded keeps the chosen version but
                    // gets no content initialization, only the URL below.
                    if (stored.IsDownloaded)
                    {
                        // resource.Version was just set from storedVersion, so a Version
                        // difference arises only after the fallback. For example, if stored "3" is
                        // no longer offered and "5" is latest, the file's size is first compared
                        // with version 5's size.
                        PackageDifference compatibility = CalculatePackageCompatbility(stored, resource, storedVersion);
                        if (compatibility == PackageDifference.None)
                        {
                            // Offset is set equal to Size, the same pair written below for a valid
                            // file found without stored info.
                            resource.Offset = storedVersion.Size;
                            resource.Size = storedVersion.Size;
                            _contentInitializer.Initialize(resource);
                        }
                        else
                        {
                            Log.Warn(string.Format("Package [{0}] verification failed. Difference: {1}", packageId, compatibility));

                            // On any mismatch the resource is retargeted to the newest version,
                            // and no content is initialized here.
                            PackageVersion newestVersion = _provider.GetLastVersion(packageId);

                            resource.Version = newestVersion.Version;
                            resource.Localization = _provider.GetLocalization(packageId);
                        }
                    }
                }
                else
                {
                    Log.Info(string.Format("No info about existing package [{0}], try to find package file in storage.", packageId));

                    // Last() throws if the provider returns no versions for this package.
                    PackageVersion lastVersion = versions.Last();

                    resource.Version = lastVersion.Version;

                    // The size check runs first, and the verifier is only called when the file's
                    // size matches the latest version's size.
                    if (VerifySize(resource.FileName, lastVersion.Size))
                    {
                        if (_verifier.Verify(resource, true))
                        {
                            Log.Trace(string.Format("Package [{0}] exists in storage and valid", packageId));

                            resource.Offset = lastVersion.Size;
                            resource.Size = lastVersion.Size;
                            _contentInitializer.Initialize(resource);
                        }
                    }
                }

                // Every resource gets a URL, whether or not its content was initialized.
                resource.SetUrl(_provider.ResolveUri(resource));
            }

            // Clear followed by AddRange replaces the bundle's contents while keeping the same
            // list instance.
            bundle.Resources.Clear();
            bundle.Resources.AddRange(resources);
            _settings.Set(bundle.Id, resources);
        }

        /// <summary>
        /// Checks run in order size, version, then verifier, and the first failure is returned.
        /// </summary>
        private PackageDifference CalculatePackageCompatbility(RemoteAssetsPackage stored, RemoteAssetsPackage expected, PackageVersion packageVersion)
        {
            if (!VerifySize(stored.FileName, packageVersion.Size))
                return PackageDifference.Size;

            if (!string.Equals(stored.Version, expected.Version, StringComparison.Ordinal))
                return PackageDifference.Version;

            if (!_skipZipHeaderVerification && !_verifier.Verify(stored, false))
                return PackageDifference.Crc;

            return PackageDifference.None;
        }

        private bool VerifySize(string fileName, int expected)
        {
            bool sizeCorrect = false;
            try
            {
                int size = _storage.GetFileSize(fileName);
                // A size of zero or less is never accepted, even if the expected size is zero.
                sizeCorrect = size > 0 && size == expected;
            }
            catch (Exception e)
            {
                // Any storage exception, such as a missing file, is logged and yields false
                // instead of propagating.
                Log.Error(string.Format("Failed to calculate size of remote resource [{0}]", fileName), e);
            }

            return sizeCorrect;
        }
    }
}
