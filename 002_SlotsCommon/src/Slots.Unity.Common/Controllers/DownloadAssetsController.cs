/*
 * Keeps feature asset packages current by comparing a package's stored local record with metadata
 * fetched from the server through RemoteAssetsManager. GetPackageData pairs the local record with
 * its remote counterpart and gives that counterpart a "_tmp" file name. UpdatePackage queues the
 * counterpart when it differs and awaits the manager's download event. ReplaceOriginalPackage
 * moves a "_tmp" file onto the original name. Each finished download reported by the manager is
 * stored locally and announced as a PackageDownloaded message, and Dispose detaches that handler.
 */
using Core;
using Slots.Common.Events.RemoteAssets;
using Slots.Common.Helpers;
using Slots.Common.Machines;
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using Slots.Common.RemoteResource.Assets.Logic;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common
{
    public class DownloadAssetsController : IDisposable
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger(typeof(DownloadAssetsController).Name);
        /// <summary>
        /// Appended after ".zip" to name the downloaded copy apart from the local file, e.g.
        /// "foo.zip" becomes "foo.zip_tmp".
        /// </summary>
        private const string TMP_SUFIX = "_tmp";

        private readonly RemoteAssetsManager _remoteAssetsManager;
        private readonly IEventAggregator _eventAggregator;

        public string CurrentDownloadingPackageName
        {
            get { return _remoteAssetsManager.CurrentDownloadingPackageName; }
        }

        public bool IsRemoteAssetsFeatureActive
        {
            get { return _remoteAssetsManager.IsRemoteAssetsFeatureActive; }
            set{ _remoteAssetsManager.IsRemoteAssetsFeatureActive = value; }
        }

        public DownloadAssetsController(RemoteAssetsManager remoteAssetsManager, IEventAggregator eventAggregator)
        {
            _remoteAssetsManager = remoteAssetsManager;
            // Stays subscribed for the controller's lifetime, so every finished download is stored
            // and announced, not just those awaited by UpdatePackage.
            _remoteAssetsManager.OnPackageDownloaded += OnPackageDownloaded;
            _eventAggregator = eventAggregator;
        }

        public void Dispose()
        {
            _remoteAssetsManager.OnPackageDownloaded -= OnPackageDownloaded;
        }

        public void RemoveLocalPackage(string fileName)
        {
            _remoteAssetsManager.RemoveLocalPackage(fileName);
        }

        public async Task<Package> UpdatePackage(Package package)
        {
            // When IsPackageDeprecated finds no change, or the package is already queued or
            // downloading, the input is returned unchanged.
            if (!IsPackageDeprecated(package)
                || _remoteAssetsManager.IsPackageInDownloadQueue(package)
                || _remoteAssetsManager.CurrentDownloadingPackageName == package.ResourceName)
                return package;

            _remoteAssetsManager.AddPackageUniqueToDownloadQueue(package.UpdatedPackage);
            _remoteAssetsManager.StartDownload();
            Package downloaded;
            do
            {
                // The manager reports every finished download through this one event, so null and
                // other packages are skipped and the wait repeats until one with this ResourceName
                // arrives.
                downloaded = await TaskHelpers.FromEvent<Package>(a => _remoteAssetsManager.OnPackageDownloaded += a, a => _remoteAssetsManager.OnPackageDownloaded -= a);
            } while (downloaded == null || downloaded.ResourceName != package.ResourceName);
            return downloaded;
        }

        public async Task<Package> GetPackageData(string featureName)
        {
            CancellationToken ctx = new CancellationToken();

            Package localPackage = GetLocalPackageData(featureName);
            Package remotePackage = await GetRemotePackageData(featureName, ctx);
            if (ctx.IsCancellationRequested)
                return localPackage;

            // IsPackageDeprecated and UpdatePackage read the remote data from here; a
            // NoResponseException from GetRemotePackageData propagates out of this method.
            localPackage.UpdatedPackage = remotePackage;
            // The remote copy takes its "_tmp" form so that it is named apart from the local file.
            remotePackage.FileName = GetTemporaryPackageName(remotePackage.FileName);
            return localPackage;
        }

        public bool IsLocalPackageExist(Package package)
        {
            return _remoteAssetsManager.IsLocalPackageExist(package);
        }

        public async Task<Package> GetRemotePackageData(string featureName, CancellationToken ctx)
        {
            var package = new Package();
            HttpHeaders headers;

            try
            {
                // получить url пакета
                string packageJson = await _remoteAssetsManager.GetRemotePackageJson(featureName);
                // An empty JSON array means the server has no package for this feature, and the
                // blank package is returned without an Error.
                if (packageJson == "[]")
                {
                    return package;
                }
                package = _remoteAssetsManager.DeserializeUrlToPackage(packageJson, featureName, featureName + ".zip");
                if (!string.IsNullOrEmpty(package.Error))
                    return package;

                //получить данные пакета по его url
                headers = await _remoteAssetsManager.GetRemoteHeaders(package, ctx);

                //иза некоторых прокси-серверов response приходит без заголовков, тогда и тот дату создания можно взять
                if (headers.LastModified == default(DateTimeOffset))
                    throw new NoResponseException("Invalid remote file headers");

                package.LastModifiedTime = headers.LastModified;
            }
            catch (Exception e)
            {
                // Any failure in the block above, including a missing Last-Modified header, is
                // logged and rethrown as NoResponseException.
                Log.Error("Get remote headers failed of " + featureName, e);
                throw new NoResponseException("Get remote headers failed of " + featureName);
            }

            // A cancelled request, or a package the manager rejects, gets the Error "Invalid
            // package", and IsPackageDeprecated then ignores it.
            if (ctx.IsCancellationRequested || !_remoteAssetsManager.IsRemotePackageValid(package))
            {
                package.Error = "Invalid package";
                return package;
            }

            package.LastModifiedTime = headers.LastModified;
            return package;
        }

        /// <summary>
        /// Rebuilds the local record from the path, URL and modification time the manager has
        /// stored for this feature.
        /// </summary>
        public Package GetLocalPackageData(string featureName)
        {
            return new Package
            {
                FileName = _remoteAssetsManager.GetLocalPackagePath(featureName),
                Url = _remoteAssetsManager.GetLocalPackageUrl(featureName),
                ResourceName = featureName,
                LastModifiedTime = _remoteAssetsManager.GetLocalPackageLastModifiedTime(featureName)
            };
        }

        public bool IsPackageDeprecated(Package package)
        {
            // Without usable remote data the local package counts as current; otherwise a
            // timestamp difference or a missing local file makes it deprecated.
            if (package.UpdatedPackage == null || !string.IsNullOrEmpty(package.UpdatedPackage.Error))
                return false;

            //так как время создания всегда не совпадает с время создания пакета на локали, то добавляется проверка существования файла
            return package.LastModifiedTime != package.UpdatedPackage.LastModifiedTime || !_remoteAssetsManager.IsLocalPackageExist(package);
        }

        /// <summary>
        /// Maps "foo.zip" to "foo.zip_tmp" and leaves "foo.zip_tmp" as it is; null, empty or any
        /// other name gives an empty string.
        /// </summary>
        public string GetTemporaryPackageName(string originalPackageName)
        {
            if (string.IsNullOrEmpty(originalPackageName))
                return string.Empty;
            if (originalPackageName.EndsWith(".zip"))
                return originalPackageName + TMP_SUFIX;
            if(originalPackageName.EndsWith(".zip" + TMP_SUFIX))
                return originalPackageName;
            return string.Empty;
        }

        /// <summary>
        /// Inverse mapping: "foo.zip_tmp" becomes "foo.zip", "foo.zip" comes back unchanged, and
        /// any other name gives an empty string.
        /// </summary>
        public string GetOriginalPackageName(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
                return string.Empty;
            if (packageName.EndsWith(".zip"))
                return packageName;
            if (!packageName.EndsWith(".zip" + TMP_SUFIX))
                return string.Empty;
            var index = packageName.LastIndexOf(TMP_SUFIX, StringComparison.Ordinal);
            if (index < 0)
                return string.Empty;
            return packageName.Remove(index, TMP_SUFIX.Length);
        }

        public bool ReplaceOriginalPackage(Package package)
        {
            //foo.zip_tmp -> foo.zip
            string origPackageName = GetOriginalPackageName(package.FileName);
            // Only a "_tmp" name passes; an original or unrecognised name means there is nothing
            // to move.
            if (string.IsNullOrEmpty(origPackageName) || origPackageName == package.FileName)
                return false;

            // The old file is removed first to free its name for the rename, and the stored record
            // is then updated to the original name.
            _remoteAssetsManager.RemoveLocalPackage(origPackageName);
            _remoteAssetsManager.RenameLocalPackage(package.FileName, origPackageName);
            package.FileName = origPackageName;
            StoreLocalPackage(package);
            return true;
        }

        public bool IsPackageInDownloadQueue(Package package)
        {
            return _remoteAssetsManager.IsPackageInDownloadQueue(package);
        }

        private void OnPackageDownloaded(Package package)
        {
            // Local data is stored before the message goes out, so handlers that read the local
            // record see the new values.
            StoreLocalPackage(package);
            _eventAggregator.SendMessage(new PackageDownloaded { Package = package.Clone() });
        }

        private void StoreLocalPackage(Package package)
        {
            _remoteAssetsManager.SetLocalPackagePath(package);
            _remoteAssetsManager.SetLocalPackageUrl(package);
            _remoteAssetsManager.SetLocalPackageLastModifiedTime(package);
        }

        public bool IsLocalFileValid(string fileName)
        {
            // Because && short-circuits, the zip check runs only when the file exists.
            return _remoteAssetsManager.IsLocalPackageExist(fileName) && _remoteAssetsManager.IsZipFileValid(fileName);
        }
    }
}
