// Stand-in for Monosyne.Storage's platform part: the platform's file system and its asset storage, files
// read from a folder of this machine (the Android assets folder, Android.Content.Res.AssetManager.Root).
using System.IO;

namespace Monosyne.Storage
{
    public partial interface IFileStorage : IStorage
    {
        Stream OpenStream(string path);
        bool StreamExists(string path);
        string RootDirectory { get; }
    }

    public partial interface IFileSystem
    {
        IFileStorage AssetStorage { get; }
        IFileStorage CreateAssetStorage(string path);
    }

    public partial class DirectoryFileStorage : IFileStorage
    {
        public string Root { get; }
        public string RootDirectory => Root;
        public DirectoryFileStorage(string root) { Root = root; }
        public Stream OpenStream(string path) => File.OpenRead(Path.Combine(Root, path));
        public bool StreamExists(string path) => File.Exists(Path.Combine(Root, path));
    }

    public partial class PlatformFileSystem : IFileSystem
    {
        public IFileStorage AssetStorage => CreateAssetStorage(string.Empty);
        public IFileStorage CreateAssetStorage(string path) => new DirectoryFileStorage(Path.Combine(Android.Content.Res.AssetManager.Root, path));
    }
}
