// Stand-in for the engine's ContentSystem library: content nodes (a content manager for one folder of the
// game's content), the provider that hands them out, the builder that opens a downloaded package (a zip
// file, or a folder for a binary package) as a content manager, the registrar that keeps the packages
// by id, and the scene metadata that the scene resource attributes give.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Monosyne.Content;
using Monosyne.Storage;

namespace ContentSystem
{
    // One folder of content, opened; disposing it frees its content manager.
    public class ContentNode : IDisposable
    {
        public ContentNode(string path, IContentManager contentManager)
        {
            Path = path;
            ContentManager = contentManager;
        }

        public string Path { get; }
        public IContentManager ContentManager { get; }

        public void Dispose() => ContentManager?.Dispose();
    }

    public interface IContentProvider : IDisposable
    {
        ContentNode Get(string path);
    }

    // Gives the content of a folder under Root (the game's content folder by default), reading what a
    // folder lacks from the parent content manager.
    public partial class ContentProvider : IContentProvider
    {
        public ContentProvider(string root = "Content", IContentManager parent = null)
        {
            Root = root;
            Parent = parent;
        }

        public string Root { get; }
        public IContentManager Parent { get; }

        public ContentNode Get(string path) => _hierarchy != null
            ? new ContentNode(path, _hierarchy.Root?.ContentManager)
            : new ContentNode(path, new FolderContentManager(System.IO.Path.Combine(Root ?? string.Empty, path ?? string.Empty), Parent));

        public void Dispose()
        {
            _hierarchy?.Dispose();
        }
    }

    public interface IContentBuilder
    {
        IHierarchicContentManager BuildBinary(IFileStorage storage, string rootDirectory, string fileName);
        IHierarchicContentManager BuildZip(IFileStorage storage, string rootDirectory, string fileName);
    }

    // Opens a downloaded package: a zip file is read entry by entry, a binary package is read from the
    // folder that holds it.
    public class ContentBuilder : IContentBuilder
    {
        public IHierarchicContentManager BuildBinary(IFileStorage storage, string rootDirectory, string fileName) =>
            new FolderContentManager(rootDirectory ?? string.Empty) { Tag = fileName };

        public IHierarchicContentManager BuildZip(IFileStorage storage, string rootDirectory, string fileName)
        {
            var stream = storage != null && storage.StreamExists(fileName)
                ? storage.OpenStream(fileName)
                : File.OpenRead(System.IO.Path.Combine(rootDirectory ?? string.Empty, fileName));
            return new ZipContentManager(new ZipArchive(stream, ZipArchiveMode.Read)) { Tag = fileName };
        }
    }

    // A content manager over the entries of a zip archive; a scene node asked for and not found loads as a
    // blank placeholder, as the folder content manager does.
    public class ZipContentManager : IHierarchicContentManager
    {
        private readonly ZipArchive _archive;

        public ZipContentManager(ZipArchive archive, IContentManager parent = null)
        {
            _archive = archive;
            Parent = parent;
        }

        public string Tag { get; set; }
        public IContentManager Parent { get; }

        public T Load<T>(string assetName)
        {
            var entry = _archive.GetEntry(Normalize(assetName));
            if (entry != null && (typeof(T) == typeof(string) || typeof(T) == typeof(byte[])))
            {
                using (var stream = entry.Open())
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    var bytes = memory.ToArray();
                    return typeof(T) == typeof(string) ? (T)(object)System.Text.Encoding.UTF8.GetString(bytes) : (T)(object)bytes;
                }
            }

            if (entry == null && Parent != null && (typeof(T) == typeof(string) || typeof(T) == typeof(byte[])))
            {
                return Parent.Load<T>(assetName);
            }

            var node = Monosyne.Scene.V3.Placeholder.Make(typeof(T), System.IO.Path.GetFileNameWithoutExtension(assetName));
            return node is T t ? t : default(T);
        }

        public Stream OpenStream(string assetName)
        {
            var entry = _archive.GetEntry(Normalize(assetName));
            if (entry == null)
            {
                return Parent?.OpenStream(assetName);
            }

            var memory = new MemoryStream();
            using (var stream = entry.Open())
            {
                stream.CopyTo(memory);
            }

            memory.Position = 0;
            return memory;
        }

        public void Dispose() => _archive.Dispose();

        private static string Normalize(string assetName) => (assetName ?? string.Empty).Replace('\\', '/').TrimStart('/');
    }

    public interface IDynamicContentRegistrar
    {
        void RegisterContent(string packageId, IHierarchicContentManager contentManager);
    }

    // Keeps the content of the downloaded packages by package id.
    public class DynamicContentRegistrar : IDynamicContentRegistrar
    {
        private readonly Dictionary<string, IHierarchicContentManager> _content = new Dictionary<string, IHierarchicContentManager>();

        public void RegisterContent(string packageId, IHierarchicContentManager contentManager)
        {
            lock (_content)
            {
                _content[packageId] = contentManager;
            }
        }

        public IHierarchicContentManager GetContent(string packageId)
        {
            lock (_content)
            {
                return _content.TryGetValue(packageId, out var contentManager) ? contentManager : null;
            }
        }
    }
}

namespace ContentSystem.Models
{
    public enum SceneVersion
    {
        Unversioned
    }
}

namespace ContentSystem.Scenes
{
    using ContentSystem.Models;

    // Where a scene is (its path in the content) and which version of it.
    public class SceneMetadata
    {
        public SceneMetadata(string path, SceneVersion version)
        {
            Path = path;
            Version = version;
        }

        public string Path { get; }
        public SceneVersion Version { get; }

        public override string ToString() => Path;
    }

    // What owns the disposables that are loaded for it (they are disposed with it).
    public interface IDisposableOwner
    {
    }
}
