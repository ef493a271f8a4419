/*
 * Tracks the combined size of remote asset bundles still to download. SetAssets records the
 * bundles, their ids and their total size, and each Downloaded event from the queue subtracts the
 * finished bundle's size. SetAssets must run before the queue reports a download or GetFeatureSize
 * is called, because both read fields it sets. Dispose unsubscribes from the queue.
 */
using RemoteResources;
using Slots.Common.RemoteResource.Assets.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsSizeViewController : IDisposable
    {
        public long AllRemoteAssetsSize { get; private set; }
        public List<string> AllRemoteAssetsIds { get; private set; }

        private readonly RemoteResourceDownloadQueue<string, RemoteAssetsPackage> _downloadQueue;
        private List<RemoteResourceBundle<string, RemoteAssetsPackage>> _bundles;
        public RemoteAssetsSizeViewController(RemoteResourceDownloadQueue<string, RemoteAssetsPackage> downloadQueue)
        {
            _downloadQueue = downloadQueue;
            _downloadQueue.Downloaded += Downloaded;
        }

        private void Downloaded(string bundleId)
        {
            var bundle = _bundles.FirstOrDefault(b => b.Id == bundleId);
            if(bundle != null)
            {
                // e.g. bundle A with sizes 10 and 20 plus bundle B with 5 total 35; once A
                // finishes, 5 remains. An unknown bundle id changes nothing.
                AllRemoteAssetsSize -= bundle.Resources.Sum(r => r.Size);
            }
        }

        public void SetAssets(List<RemoteResourceBundle<string, RemoteAssetsPackage>> bundles)
        {           
            _bundles = bundles;
            AllRemoteAssetsIds = bundles.Select(b => b.Id).ToList();
            AllRemoteAssetsSize = bundles.Sum(b => b.Resources.Sum(r => r.Size));
        }

        public int GetFeatureSize(string bundleId)
        {
            if (!AllRemoteAssetsIds.Contains(bundleId))
                return 0;
            return _bundles.First(b => b.Id == bundleId).Resources.Sum(r => r.Size);
        }

        public void Dispose()
        {
            _downloadQueue.Downloaded -= Downloaded;
        }
    }
}
