/*
 * Decides whether a bundle of remote asset packages is out of date and, when asked to update,
 * resets each package's local state so it is fetched again. HasUpdate compares each package's
 * stored version with the provider's latest version and stops at the first difference. Update runs
 * on the game thread: for each package it deletes the file, zeroes the offset and records the
 * package with the provider, then saves the bundle's whole package list to settings under the
 * bundle id.
 */
using Monosyne;
using RemoteResources;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsBundleUpdater : IRemoteResourceBundleUpdater<string, RemoteAssetsPackage>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RemoteAssetsBundleUpdater");

        private readonly IRemoteAssetsProvider _provider;
        private readonly IRemoteResourceSettings<string, RemoteAssetsPackage> _settings;
        private readonly IRemoteResourceStorage _storage;
        private readonly IDispatcher _dispatcher;

        public RemoteAssetsBundleUpdater(IRemoteAssetsProvider provider,
            IRemoteResourceSettings<string, RemoteAssetsPackage> settings,
            IRemoteResourceStorage storage,
            IDispatcher dispatcher)
        {
            _provider = provider;
            _settings = settings;
            _storage = storage;
            _dispatcher = dispatcher;
        }

        public bool HasUpdate(RemoteResourceBundle<string, RemoteAssetsPackage> bundle)
        {
            foreach (var package in bundle.Resources)
            {
                if (package == null)
                {
                    Log.Error($"Can't check for update, unknown package into bundle [{bundle.Id}]!");
                    continue;
                }

                // Any difference counts as an update, not only a newer remote version. Null
                // entries are skipped so that one bad entry does not stop the check.
                PackageVersion lastRemotePackage = _provider.GetLastVersion(package.PackageId);
                if (lastRemotePackage.Version != package.Version)
                {
                    return true;
                }
            }

            return false;
        }

        public void Update(RemoteResourceBundle<string, RemoteAssetsPackage> bundle)
        {
            // The work is posted asynchronously, so Update returns before any file is deleted or
            // any setting is written, and callers can't assume the bundle is reset on return.
            _dispatcher.ToGameThreadAsync(() =>
            {
                foreach (RemoteAssetsPackage package in bundle.Resources)
                {
                    if (package == null)
                    {
                        string message = $"Can't update, unknown package into bundle [{bundle.Id}]!";
                        Log.Error(message);
                        continue;
                    }

                    Log.Info($"Preparing for update package[{package.BundleId}]");
                    // Deleting the file and setting Offset to 0 together make the next download
                    // start from the beginning instead of from a stored position.
                    _storage.DeleteFile(package.FileName);
                    package.Offset = 0;
                    _provider.SetLastVersion(package);
                }

                // Settings are written once, after the loop, with the same list that was iterated.
                _settings.Set(bundle.Id, bundle.Resources);
            }, "Update");
        }
    }
}
