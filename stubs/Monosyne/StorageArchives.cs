// Stand-in for Monosyne.Storage's storages of content packages: a folder of this machine (FileSystemStorage),
// a zip archive read from a storage (CreateZipArchive) and the storage over such an archive (ZipStorage); and for
// the engine's ReferenceNode (Monosyne.Scene.V3), a container node that holds a node it refers to.
using System;
using System.IO;
using System.IO.Compression;

namespace Monosyne.Storage
{
    public partial class DirectoryFileStorage
    {
        public void Dispose() { }
    }

    /// <summary>The files of a folder of this machine.</summary>
    public class FileSystemStorage : DirectoryFileStorage
    {
        public FileSystemStorage(string root) : base(root) { }
    }

    /// <summary>The files of a zip archive, under a folder of it (empty: the archive's root).</summary>
    public class ZipStorage : IFileStorage
    {
        private readonly ZipArchive _archive;
        private readonly string _root;

        public ZipStorage(ZipArchive archive, string root)
        {
            _archive = archive;
            _root = root ?? string.Empty;
        }

        /// <summary>The folder of the archive that this storage reads under.</summary>
        public string RootDirectory => _root;

        private ZipArchiveEntry Entry(string path)
            => _archive?.GetEntry(string.IsNullOrEmpty(_root) ? path : _root.TrimEnd('/') + "/" + path);

        /// <summary>The file's bytes, copied out of the archive; null when the archive does not hold it.</summary>
        public Stream OpenStream(string path)
        {
            var entry = Entry(path);
            if (entry == null) return null;
            var memory = new MemoryStream();
            using (var stream = entry.Open()) stream.CopyTo(memory);
            memory.Position = 0;
            return memory;
        }

        public bool StreamExists(string path) => Entry(path) != null;

        public void Dispose() => _archive?.Dispose();
    }

    public static class StorageArchives
    {
        /// <summary>Opens the zip archive that the storage holds under the name; null when it holds none.</summary>
        public static ZipArchive CreateZipArchive(this IStorage storage, string name)
        {
            var files = storage as IFileStorage;
            if (files == null || !files.StreamExists(name)) return null;
            return new ZipArchive(files.OpenStream(name), ZipArchiveMode.Read);
        }
    }
}

namespace Monosyne.Scene.V3
{
    /// <summary>A container node standing for the node it refers to (held as its child).</summary>
    public class ReferenceNode : ControlNode
    {
        public ReferenceNode(IGame game) : base(game) { }

        public ReferenceNode(IGame game, AbstractNode drawObject) : base(game)
        {
            DrawObject = drawObject;
            if (drawObject != null) AddChild(drawObject);
        }

        public AbstractNode DrawObject { get; }

        /// <summary>The points where the referred node is drawn.</summary>
        public System.Collections.Generic.List<AbstractNode> Positions { get; } = new System.Collections.Generic.List<AbstractNode>();
        /// <summary>The animations of the node's states, by state id.</summary>
        public System.Collections.Generic.IDictionary<string, Monosyne.Actions.Interval.AbstractIntervalAction> ActionsCollection => Actions;
    }
}

namespace Monosyne.Storage
{
    public static class StorageStreams
    {
        /// <summary>Opens the file that the storage holds; null when it holds none.</summary>
        public static Stream OpenStream(this IStorage storage, string path)
        {
            var files = storage as IFileStorage;
            return files != null && files.StreamExists(path) ? files.OpenStream(path) : null;
        }
    }
}

namespace Monosyne.Input
{
    /// <summary>The touch panel that the game's touches come from.</summary>
    public interface ITouchPanel { }

    /// <summary>The kinds of soft keyboard a text editor can open.</summary>
    public enum SoftInputType { Default, NumberPad, WindowManagerSupportedComplexUI }

    /// <summary>The soft keyboard's action key.</summary>
    public enum ActionButtonType { Default, Primary }
}
