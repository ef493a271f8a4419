// Stand-in for the engine's content of downloaded packages (Monosyne.Storage, Monosyne.Content): the file storage of
// a folder with its sub-storages (FileStorage), a binary package read from a storage (CreateBinaryPackage), the content
// manager over such a package (PackageContentManager) and the manager that asks its parent for what its own lacks
// (HierarchicContentManager). Plain: a binary package's assets are read from the folder that holds the package file.
using System.IO;
using Monosyne.Content;

namespace Monosyne.Storage
{
    /// <summary>The files of a folder of this machine (made when missing); its sub-storages are its sub-folders.</summary>
    public class FileStorage : DirectoryFileStorage
    {
        public FileStorage(string root) : base(root)
        {
            Directory.CreateDirectory(root);
        }
    }

    /// <summary>A binary content package: its file in a storage.</summary>
    public class BinaryPackage
    {
        public BinaryPackage(IStorage storage, string fileName)
        {
            Storage = storage;
            FileName = fileName;
        }

        public IStorage Storage { get; }
        public string FileName { get; }
        public string RootDirectory => (Storage as IFileStorage)?.RootDirectory ?? string.Empty;
    }

    public static class StoragePackages
    {
        /// <summary>Whether the storage holds the file.</summary>
        public static bool StreamExists(this IStorage storage, string path)
            => storage is IFileStorage files && files.StreamExists(path);

        /// <summary>The storage of the sub-folder of the storage's folder.</summary>
        public static IFileStorage CreateSubStorage(this IFileStorage storage, string path)
            => new FileStorage(Path.Combine(storage.RootDirectory ?? string.Empty, path));

        /// <summary>The binary package that the storage holds under the name.</summary>
        public static BinaryPackage CreateBinaryPackage(this IStorage storage, string fileName)
            => new BinaryPackage(storage, fileName);
    }
}

namespace Monosyne.Content
{
    /// <summary>Reads the assets of a binary package (plain: from the folder that holds the package file).</summary>
    public class PackageContentManager : FolderContentManager
    {
        public PackageContentManager(Game game, Monosyne.Storage.BinaryPackage package) : base(package.RootDirectory)
        {
        }
    }

    /// <summary>A content manager that loads from its own manager, and from its parent what its own does not hold.</summary>
    public class HierarchicContentManager : IHierarchicContentManager
    {
        private readonly IContentManager _contentManager;

        public HierarchicContentManager(IContentManager parent, IContentManager contentManager)
        {
            Parent = parent;
            _contentManager = contentManager;
        }

        public string Tag { get; set; }
        public IContentManager Parent { get; }

        public T Load<T>(string assetName)
        {
            var asset = _contentManager.Load<T>(assetName);
            return asset == null && Parent != null ? Parent.Load<T>(assetName) : asset;
        }

        public Stream OpenStream(string assetName)
            => _contentManager.OpenStream(assetName) ?? Parent?.OpenStream(assetName);

        public void Dispose() => _contentManager.Dispose();
    }
}
