/*
 * Extends the generic remote resource manager for asset bundles. It chooses which bundles to
 * download, retries failures, initializes content once a bundle arrives, and reports to analytics
 * and app events. Run first lets the base class process the bundles, then deletes stored bundles
 * the server no longer lists. Next it resets attempt counters in priority order and collects
 * pending, enabled, non-lazy bundles into an active list. SetDownloadQueue later enqueues that
 * list, and IsDownloadCycleFinished checks it against the queue. Download callbacks feed the
 * loading event stream. Failures are retried up to the configured maximum, and on success every
 * package goes to the content initializer before its group is announced ready.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ContentSystem;
using Monosyne.Ext;
using RemoteResources;
using Slots.Common.FeatureChecker;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Analytics.EventStreaming.Loading;
using Slots.Common.Events;
using Slots.Common.Events.RemoteAssets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Utils;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsManager : RemoteResourceManager<string, RemoteAssetsPackage>, IRemoteAssetsDownloadStatusChecker
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RemoteAssetsManager");

        /// <summary>
        /// Retry count per bundle id. Run sets each received bundle's count to 0, and only bundles
        /// that have an entry here are retried after a failure.
        /// </summary>
        private readonly Dictionary<string, uint> _attempts = new Dictionary<string, uint>();
        private readonly IRemoteAssetsContentInitializer _initializer;
        private readonly RemoteResourceDownloadQueue<string, RemoteAssetsPackage> _downloadQueue;
        private readonly ILantavexRemoteResourceSettings<string, RemoteAssetsPackage> _settings;
        private readonly IRemoteAssetsProvider _provider;
        private readonly DownloadAssetsInfo _downloadAssetsInfo;
        private readonly DownloadAssetsConfig _downloadAssetsConfig;
        private readonly RemoteAssetsEventAggregator _eventAggregator;
        private readonly IEventAggregator _appEventAggregator;
        private readonly GameLoadingEventStream _gameLoadingEventStream;
        private readonly IRemoteAssetsFeatureChecker _remoteAssetsFeatureChecker;
        private readonly IRemoteAssetsPackagesPrioritization _packagesPrioritization;
        private readonly Core.Network.INetworkStatusMonitor _networkStatusMonitor;
        private readonly RemoteAssetsSizeViewController _assetsSizeViewController;
        private readonly IEventStream _eventStream;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IRemoteAssetsErrorsEventStream _assetsEventStream;
        /// <summary>
        /// Bundles to download in this cycle, in priority order. Run fills it, SetDownloadQueue
        /// enqueues it, and IsDownloadCycleFinished checks it against the queue.
        /// </summary>
        private readonly List<string> _activeDownloadableBundleId = new List<string>();

        public RemoteAssetsManager(RemoteResourceManagerSettings remoteResourceManagerSettings,
            IRemoteResourceBundleInitializer<string, RemoteAssetsPackage> remoteResourceBundleInitializer,
            IRemoteAssetsContentInitializer remoteAssetsContentInitializer,
            IRemoteResourceBundleUpdater<string, RemoteAssetsPackage> remoteResourceBundleUpdater,
            RemoteResourceBundleRepository<string, RemoteAssetsPackage> remoteResourceBundleRepository,
            RemoteResourceDownloadQueue<string, RemoteAssetsPackage> remoteResourceDownloadQueue,
            ILantavexRemoteResourceSettings<string, RemoteAssetsPackage> remoteResourceSettings,
            IRemoteResourceStorage remoteResourceStorage,
            ProgressReporter<string> progressReporter,
            Core.Network.INetworkStatusMonitor networkStatusMonitor,
            IRemoteAssetsProvider provider,
            DownloadAssetsInfo downloadAssetsInfo,
            DownloadAssetsConfig downloadAssetsConfig,
            RemoteAssetsEventAggregator eventAggregator,
            IEventAggregator appEventAggregator,
            GameLoadingEventStream gameLoadingEventStream,
            IRemoteAssetsFeatureChecker remoteAssetsFeatureChecker,
            IRemoteAssetsPackagesPrioritization packagesPrioritization,
            IRemoteAssetsErrorsEventStream assetsEventStream,
            RemoteAssetsSizeViewController assetsSizeViewController,
            IEventStream eventStream,
            IFeaturesChecker featuresChecker)
            : base(remoteResourceManagerSettings, remoteResourceBundleInitializer, remoteResourceBundleUpdater, remoteResourceBundleRepository, remoteResourceDownloadQueue, remoteResourceSettings, remoteResourceStorage, progressReporter)
        {
            RemoteResourceStorage = remoteResourceStorage;
            _initializer = remoteAssetsContentInitializer;
            _downloadQueue = remoteResourceDownloadQueue;
            _settings = remoteResourceSettings;
            _networkStatusMonitor = networkStatusMonitor;
            _provider = provider;
            _downloadAssetsInfo = downloadAssetsInfo;
            _downloadAssetsConfig = downloadAssetsConfig;
            _eventAggregator = eventAggregator;
            _appEventAggregator = appEventAggregator;
            _gameLoadingEventStream = gameLoadingEventStream;
            _remoteAssetsFeatureChecker = remoteAssetsFeatureChecker;
            _packagesPrioritization = packagesPrioritization;
            _assetsEventStream = assetsEventStream;
            _assetsSizeViewController = assetsSizeViewController;
            _eventStream = eventStream;
            _featuresChecker = featuresChecker;

            // Bundles that are enabled later are queued through FeatureCheckerOnEnabled. This
            // subscription exists only when assets come from the server and the download info is
            // not marked failed.
            if (!_downloadAssetsInfo.IsFailed && _downloadAssetsInfo.DownloadFromServer)
            {
                _remoteAssetsFeatureChecker.Enabled += FeatureCheckerOnEnabled;
            }
        }

        public IRemoteResourceStorage RemoteResourceStorage { get; }

        public override void Run(RemoteResourceBundle<string, RemoteAssetsPackage>[] bundles, IEnumerable<string> pendingBundleIds, IEnumerable<string> lockedBundleIds, bool preDownloadNextLocked = false, string nextUnlockedBundleId = null)
        {
            base.Run(bundles, pendingBundleIds, lockedBundleIds, preDownloadNextLocked, nextUnlockedBundleId);

            var savedDownloadedAssets = _settings.GetAllBundles();
            CleanupAssets(savedDownloadedAssets, bundles);
            
            var packageIds = bundles.Select(b => b.Id).ToList();
            // The priority sort sets the order in which bundles join the active list, and
            // therefore the order in which SetDownloadQueue enqueues them.
            foreach (string packageId in _packagesPrioritization.Sort(packageIds))
            {
                _attempts[packageId] = 0;
                _downloadQueue.EnsureAllowedInLimitedMode(packageId);
                // Pending bundles that are enabled and not lazy join the active list. Other
                // pending bundles wait for the feature checker's Enabled event. Bundles that are
                // not pending are only logged as downloaded.
                if (IsPending(packageId))
                {
                    if (_remoteAssetsFeatureChecker.IsEnabled(packageId) && !_remoteAssetsFeatureChecker.IsLazy(packageId))
                    {
                        _activeDownloadableBundleId.Add(packageId);
                    }
                }
                else
                {
                    SentDownloadedInfo(packageId);
                }
            }

            // The size view receives only the bundles that this cycle will download.
            _assetsSizeViewController.SetAssets(bundles.Where(b => _activeDownloadableBundleId.Contains(b.Id)).ToList());

            // Collects every .bip file under the root directory as a path relative to the root,
            // dropping a trailing separator plus package.bip. A package.bip inside a package
            // folder is therefore listed by that folder's path. The list is written to the event
            // stream one entry per line.
            string[] files =
                Directory.GetFiles(_initializer.RootStorage.RootDirectory, "*.bip", SearchOption.AllDirectories)
                    .Select(x => PathUtils.GetSubPath(x, _initializer.RootStorage.RootDirectory))
                    .Select(x => x.Replace($"{Path.DirectorySeparatorChar}package.bip", "")).ToArray();
            
            _eventStream.Write(EsEvents.AssetsList(string.Join(Environment.NewLine, files)));
        }

        /// <summary>
        /// Call this after Run, because it only enqueues the active list that Run builds. Every
        /// bundle goes in as non-priority.
        /// </summary>
        public void SetDownloadQueue()
        {
            foreach (string bundleId in _activeDownloadableBundleId)
            {
                _downloadQueue.EnqueueNonPriority(bundleId);
            }
        }

        public override bool IsDownloaded(string bundleId)
        {
            // When the download info is failed, nothing counts as downloaded. When server
            // downloads are off, every bundle counts as downloaded. Otherwise the base class
            // decides.
            if (_downloadAssetsInfo.IsFailed)
            {
                return false;
            }

            return !_downloadAssetsInfo.DownloadFromServer || base.IsDownloaded(bundleId);
        }

        /// <summary>
        /// Returns true once no active bundle is still in the queue, which includes the case where
        /// the active list is empty.
        /// </summary>
        public bool IsDownloadCycleFinished()
        {
            return !_activeDownloadableBundleId.Any(bundle => _downloadQueue.IsInQueue(bundle));
        }

        private void CleanupAssets(IReadOnlyDictionary<string, List<RemoteAssetsPackage>> stored, IEnumerable<RemoteResourceBundle<string, RemoteAssetsPackage>> received)
        {
            // Cleanup runs only while the AssetsCleanup feature is enabled.
            if (!_featuresChecker.IsEnabled(FeatureType.AssetsCleanup))
            {
                return;
            }
            // Stored ids are matched against received ids ignoring case, so "SlotA" and "slota"
            // count as the same bundle. ToList takes a snapshot of the matches before settings are
            // modified.
            foreach (KeyValuePair<string, List<RemoteAssetsPackage>> found in stored
                .Where(x => !received.Select(a => a.Id).Any(r => r.Equals(x.Key, StringComparison.OrdinalIgnoreCase))).ToList())
            {
                // Stored entries with an empty key or no packages are left alone.
                if (!string.IsNullOrEmpty(found.Key) && found.Value != null && found.Value.Count != 0)
                {
                    _eventStream.Write(EsEvents.AssetRemoval(found.Key, "Asset dropped"));
                    // The loop runs over a copy of the list, so deleting from settings cannot
                    // disturb the enumeration.
                    foreach (RemoteAssetsPackage val in new List<RemoteAssetsPackage>(found.Value))
                    {
                        RemoteResourceStorage.DeleteFile(val.FileName);
                        _settings.Delete(found.Key, val.FileName);
                    }
                }
            }
        }

        private void FeatureCheckerOnEnabled(string bundleId)
        {
            // Only bundles that are still pending are queued, so enabling a feature for a bundle
            // that is already downloaded does nothing.
            if (IsPending(bundleId))
            {
                _downloadQueue.EnqueueNonPriority(bundleId);
            }
        }

        protected override void OnRemoteResourceDownloadStarting(string bundleId)
        {
            base.OnRemoteResourceDownloadStarting(bundleId);
            _gameLoadingEventStream.AssetDownloadStarted(bundleId);
        }

        protected override void OnRemoteResourceDownloadCanceled(string bundleId)
        {
            base.OnRemoteResourceDownloadCanceled(bundleId);
            _gameLoadingEventStream.AssetDownloadFinished(bundleId, GameLoadingEventStream.BundleStatus.BundleCanceledStatus, 0);
        }

        /// <summary>
        /// Reports the failure to the loading stream first, then treats the first package not yet
        /// downloaded as the one that failed. If there is no such package, the method returns
        /// without running the base handler.
        /// </summary>
        protected override void OnRemoteResourceDownloadFailed(string bundleId, RemoteResourceException error)
        {
            _gameLoadingEventStream.AssetDownloadFinished(bundleId, GameLoadingEventStream.BundleStatus.BundleFailedStatus, 0);
            List<RemoteAssetsPackage> packages = _settings.Get(bundleId);
            RemoteAssetsPackage package = packages.FirstOrDefault(p => !p.IsDownloaded);
            if (package == null)
            {
                Log.Error("Can't define package witch is failed to download");
                return;
            }

            string version = package.Version;
            string url = package.Url;

            try
            {
                // The base handler runs inside the try, so an exception from it or from the retry
                // logic still ends in a package error report.
                base.OnRemoteResourceDownloadFailed(bundleId, error);
                // A missing package is reported and is not retried.
                if (error is RemoteResourceMissingException)
                {
                    _assetsEventStream.RemoteAssetsPackageMissing(bundleId, version, url);
                    return;
                }
                
                if (error is RemoteResourceInvalidException)
                {
                    // For an invalid package, the version is recorded with the provider and the
                    // package list is saved again before the retry check.
                    _provider.SetLastVersion(package);
                    _settings.Set(bundleId, packages);
                }

                // Retries continue while the count is below MaxAttempts. For example, with
                // MaxAttempts 3 and a connected network, the bundle is retried three times, and
                // the fourth failure falls through to the group failure. While offline the count
                // does not grow, so those retries don't use up attempts.
                if (_attempts.ContainsKey(bundleId) && _attempts[bundleId] < _downloadAssetsConfig.MaxAttempts)
                {
                    // A bundle that is already queued is not queued again, and the failure does
                    // not count as an attempt.
                    if (_downloadQueue.IsInQueue(bundleId))
                    {
                        return;
                    }

                    if (_networkStatusMonitor.Status.IsConnected)
                    {
                        _attempts[bundleId]++;
                    }
                    _downloadQueue.EnqueueNonPriority(bundleId);
                    return;
                }
                
                // If the bundle id does not name a RemoteAssetsType, type keeps the enum's default
                // value.
                Enum.TryParse<RemoteAssetsType>(bundleId, out RemoteAssetsType type);
                _appEventAggregator.SendMessage<Slots.Common.Events.RemoteAssets.PackageGroupFailed>(new PackageGroupFailed(type));
                _assetsEventStream.RemoteAssetsPackageError(bundleId, version, url, error);
            }
            catch (Exception)
            {
                _assetsEventStream.RemoteAssetsPackageError(bundleId, version, url, error);
            }
            
        }

        protected override void OnRemoteResourceDownloaded(string bundleId)
        {
            base.OnRemoteResourceDownloaded(bundleId);
            // Every package saved for the bundle is passed to the content initializer, and the sum
            // of their sizes is reported as the downloaded byte count.
            List<RemoteAssetsPackage> packages = _settings.Get(bundleId);

            foreach (RemoteAssetsPackage package in packages)
            {
                _initializer.Initialize(package);
            }

            var bytes = packages.Sum(i => i.Size);

            _gameLoadingEventStream.AssetDownloadFinished(bundleId, GameLoadingEventStream.BundleStatus.BundleSuccessStatus, bytes);
            SentDownloadedInfo(bundleId);
            _eventAggregator.RemoteAssetsPackageInitialized.Raise(bundleId);
            
            Enum.TryParse<RemoteAssetsType>(bundleId, out RemoteAssetsType type);
            _appEventAggregator.SendMessage<Slots.Common.Events.RemoteAssets.PackageGroupReady>(new PackageGroupReady(type));
            // When the checker names a base type for a reskin, that base group is also announced
            // as ready.
            RemoteAssetsType baseForReskin = _remoteAssetsFeatureChecker.GetBaseForReskin(type);
            if (baseForReskin != RemoteAssetsType.None)
            {
                _appEventAggregator.SendMessage<Slots.Common.Events.RemoteAssets.PackageGroupReady>(new PackageGroupReady(baseForReskin));
            }
            
            // Bundles whose type is None also get a lazy-assets ready event that carries the raw
            // bundle id.
            if (type == RemoteAssetsType.None)
            {
                _appEventAggregator.SendMessage<RemoteLazyAssetsReadyEvent>(new RemoteLazyAssetsReadyEvent(bundleId));
            }
        }

        private void SentDownloadedInfo(string bundleId)
        {
            Log.Info($"Bundle package group [{bundleId}] is downloaded");
        }

        public override void Dispose()
        {
            // Unsubscribing is harmless even if the constructor never subscribed. The size view is
            // disposed before the base class.
            _remoteAssetsFeatureChecker.Enabled -= FeatureCheckerOnEnabled;
            _assetsSizeViewController.Dispose();
            base.Dispose();
        }
        
    }
    
    
}
