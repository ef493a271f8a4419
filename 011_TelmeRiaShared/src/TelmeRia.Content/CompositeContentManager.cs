using System.Collections.Generic;
using System.IO;
using Monosyne;
using Monosyne.Content;
using Monosyne.Platform;
using Monosyne.Storage;
using Slots.Common.Config;

namespace TelmeRia.Content
{
    /// <summary>
    /// The content of a package: read from the package's zip archive (in the external content folder when it is
    /// there, else in the assets), then from the package's folder, then from the parent manager.
    /// </summary>
    public class CompositeContentManager : IHierarchicContentManager
    {
        private readonly List<IContentManager> _managers;
        private readonly List<IStorage> _storages;
        private readonly bool _disposeParent;

        private CompositeContentManager(IContentManager parent, List<IContentManager> managers, List<IStorage> storages, bool disposeParent)
        {
            Parent = parent;
            _managers = managers;
            _storages = storages;
            _disposeParent = disposeParent;
        }

        public IContentManager Parent { get; }

        /// <summary>The storage that holds the package's file: the external content folder when the file is there, else the assets.</summary>
        public static IStorage CreateStorage(IPlatform platform, string packageName)
        {
            var externalFolder = ConstantsAndOverrides.ExternalContentFolder;
            if (File.Exists(Path.Combine(externalFolder, packageName)))
                return new FileSystemStorage(externalFolder);

            return platform.FileSystem.CreateAssetStorage(string.Empty);
        }

        /// <summary>The content manager of the package (name without ".zip"); disposing it disposes the parent too when disposeParent is set.</summary>
        public static CompositeContentManager Build(Game game, IContentManager parent, string packageName, bool disposeParent)
        {
            var zipName = packageName.EndsWith(".zip") ? packageName : packageName + ".zip";
            var folderName = Path.GetFileNameWithoutExtension(zipName);
            var managers = new List<IContentManager>();
            var storages = new List<IStorage>();

            var storage = CreateStorage(game.Platform, zipName);
            storages.Add(storage);
            var archive = storage.CreateZipArchive(zipName);
            if (archive != null)
            {
                var zipStorage = new ZipStorage(archive, string.Empty);
                storages.Add(zipStorage);
                managers.Add(new ContentManager(game, zipStorage));
            }

            var folderStorage = game.Platform.FileSystem.CreateAssetStorage(folderName);
            storages.Add(folderStorage);
            managers.Add(new ContentManager(game, folderStorage));

            return new CompositeContentManager(parent, managers, storages, disposeParent);
        }

        public T Load<T>(string assetName)
        {
            foreach (var manager in _managers)
            {
                var asset = manager.Load<T>(assetName);
                if (asset != null)
                    return asset;
            }

            return Parent != null ? Parent.Load<T>(assetName) : default(T);
        }

        public Stream OpenStream(string assetName)
        {
            foreach (var manager in _managers)
            {
                var stream = manager.OpenStream(assetName);
                if (stream != null)
                    return stream;
            }

            return Parent?.OpenStream(assetName);
        }

        public void Dispose()
        {
            foreach (var manager in _managers)
                manager.Dispose();
            foreach (var storage in _storages)
                storage.Dispose();
            if (_disposeParent)
                Parent?.Dispose();
        }
    }
}
