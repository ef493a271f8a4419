/*
 * Turns downloaded remote asset packages into content managers the game can load from. The first
 * time Initialize sees a package id, it builds that package's content and registers it with the
 * dynamic registrar. On every call it records the file name and flags for that id in a map.
 * GetContentManager later reads this map and layers a manager over a common one, opening the file
 * as a binary package or as a zip archive depending on the Binary flag. Registration and manager
 * creation both catch and report exceptions instead of throwing. This class owns the root file
 * storage and releases it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ContentSystem;
using Monosyne;
using Monosyne.Content;
using Monosyne.Storage;
using Monosyne.Utils;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Utils;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsContentInitializer : IRemoteAssetsContentInitializer, IDisposable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RemoteAssetsContentInitializer");

        /// <summary>
        /// Maps a package id to its file name and flags. Only Initialize fills it, so lookups for a
        /// package that was never initialized find nothing.
        /// </summary>
        private readonly Dictionary<string, Tuple<string, PackageFlags>> _map = new Dictionary<string, Tuple<string, PackageFlags>>();
        private readonly Monosyne.Storage.IStorage _storage;
        private readonly Game _game;
        private readonly DownloadAssetsInfo _downloadAssetsSettings;
        private readonly IContentBuilder _contentBuilder;
        private readonly IDynamicContentRegistrar _dynamicContentRegistrar;
        private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;

        public IFileStorage RootStorage { get; private set; }

        public RemoteAssetsContentInitializer(
            Core.Storage.IDirectory remoteAssetsDirectory,
            Monosyne.Storage.IStorage storage,
            Game game,
            DownloadAssetsInfo downloadAssetsSettings,
            IContentBuilder contentBuilder,
            IDynamicContentRegistrar dynamicContentRegistrar,
            IFeaturesErrorsEventStream featuresErrorsEventStream)
        {
            _storage = storage;
            _game = game;
            _downloadAssetsSettings = downloadAssetsSettings;
            _contentBuilder = contentBuilder;
            _dynamicContentRegistrar = dynamicContentRegistrar;
            _featuresErrorsEventStream = featuresErrorsEventStream;
            // Rooted at the remote assets directory; RegisterRemoteContent gives each package a
            // sub-storage named by its id.
            RootStorage = new FileStorage(remoteAssetsDirectory.Path);
        }

        public IHierarchicContentManager GetContentManager(IHierarchicContentManager commonContentManager, string packageId)
        {
            // Unknown ids return null instead of throwing, so callers must handle packages that
            // have not been initialized yet.
            if (!_map.ContainsKey(packageId))
            {
                return null;
            }

            return CreateRemoteAssetsContentManager(commonContentManager, _map[packageId].Item1, _map[packageId].Item2, packageId);
        }

        /// <summary>
        /// Because of these attributes, calls to this method are removed at compile time unless
        /// DEV_BUILD or DEBUG is defined.
        /// </summary>
        [Conditional("DEV_BUILD")]
        [Conditional("DEBUG")]
        private static void RemotePackageNotLoaded(string bundleId)
        {
            throw new InvalidOperationException($"Remote package [{bundleId}] not loaded from server");
        }

        public void Initialize(RemoteAssetsPackage package)
        {
            // Content is registered once per package id. A later Initialize for the same id only
            // replaces the stored file name and flags, which new content managers then use, while
            // the registered content stays as it was first built.
            if (!_map.ContainsKey(package.PackageId))
            {
                RegisterRemoteContent(package);
            }
            _map[package.PackageId] = new Tuple<string, PackageFlags>(package.FileName, package.Flags);
            Log.Trace($" package [{package.PackageId}] is downloaded");
        }

        public bool IsBinaryPackage(string packageId)
        {
            // Binary is tested as a single bit, so other flags may be set alongside it; unknown
            // ids count as not binary.
            return _map.ContainsKey(packageId) && (_map[packageId].Item2 & PackageFlags.Binary) == PackageFlags.Binary;
        }

        private void RegisterRemoteContent(RemoteAssetsPackage package)
        {
            string packageId = package.PackageId;
            try
            {
                IFileStorage rootStorage = RootStorage.CreateSubStorage(packageId);
                IHierarchicContentManager contentManager;
                if ((package.Flags & PackageFlags.Binary) == PackageFlags.Binary)
                {
                    contentManager = _contentBuilder.BuildBinary(rootStorage, RootStorage.RootDirectory, package.FileName);
                }
                else
                {
                    contentManager = _contentBuilder.BuildZip(rootStorage, RootStorage.RootDirectory, package.FileName);
                }
                _dynamicContentRegistrar.RegisterContent(packageId, contentManager);
            }
            catch (Exception e)
            {
                Log.Warn("Registering remote assets package['" + packageId + "'] is fail.", e);
                _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.RemoteAssets, "Failed to register package " + packageId, e);
            }
        }

        private IHierarchicContentManager CreateRemoteAssetsContentManager(IHierarchicContentManager commonContentManager, string fileName, PackageFlags packageFlag, string bundleId)
        {
            try
            {
                // A file that is absent from storage yields null, even when the map has an entry
                // for it.
                if (!_storage.StreamExists(fileName))
                {
                    return null;
                }

                if ((packageFlag & PackageFlags.Binary) == PackageFlags.Binary)
                {
                    // Binary packages are read through a package content manager over the
                    // storage's binary package. The inner manager is tagged with the id plus "
                    // [manager]" and the outer one with the id alone.
                    PackageContentManager packageContentManager = new PackageContentManager(_game, _storage.CreateBinaryPackage(fileName)) {Tag = bundleId + " [manager]"};
                    HierarchicContentManager contentManager = new HierarchicContentManager(commonContentManager, packageContentManager)
                    {Tag = bundleId};
                    return contentManager;
                }
                // Packages without the Binary flag are opened as zip archives and read through a
                // zip storage whose root path is empty.
                HierarchicContentManager zipContentManager = new HierarchicContentManager(commonContentManager, new ContentManager(_game, new ZipStorage(_storage.CreateZipArchive(fileName), string.Empty)) {Tag = bundleId + " [manager]"})
                {Tag = bundleId};
                return zipContentManager;
            }
            catch (Exception ex)
            {
                Log.Warn(LogCategory.Resources, string.Format("Error during create content manager for remote package with name = {0}", fileName), ex);
            }

            return null;
        }

        /// <summary>
        /// Only RootStorage is disposed, because it is the only dependency this class creates
        /// itself.
        /// </summary>
        public void Dispose()
        {
            RootStorage.Dispose();
        }
        
    }
}
