// Stand-in for the engine's ContentSystem content hierarchies: the builder that opens a package's storage as a
// hierarchy of content (its root content node), the hierarchy that frees what it opened when disposed, and the
// content manager over a file storage; and for the maker's Common.Utils.ContentBuilder, the content builder of a
// running game. Plain: a scene node asked for and not in the storage loads as a blank placeholder.
using System;
using System.IO;
using ContentSystem;
using Monosyne.Content;
using Monosyne.Storage;

namespace ContentSystem
{
    /// <summary>A package's content: its root node; disposing it frees the node and runs what the opener gave.</summary>
    public class ContentHierarchy : IDisposable
    {
        private readonly Action _onDispose;

        public ContentHierarchy(ContentNode root, Action onDispose, bool isDynamic)
        {
            Root = root;
            _onDispose = onDispose;
            IsDynamic = isDynamic;
        }

        public ContentNode Root { get; }
        public bool IsDynamic { get; }

        public void Dispose()
        {
            Root?.Dispose();
            _onDispose?.Invoke();
        }
    }

    /// <summary>Opens a package's storage as its root content node.</summary>
    public class ContentHierarchyBuilder
    {
        public ContentHierarchyBuilder(IContentBuilder contentBuilder) { ContentBuilder = contentBuilder; }

        public IContentBuilder ContentBuilder { get; }

        public ContentNode Build(IFileStorage storage) => new ContentNode(string.Empty, new StorageContentManager(storage));
    }

    /// <summary>Reads the assets of a file storage.</summary>
    public class StorageContentManager : IHierarchicContentManager
    {
        private readonly IFileStorage _storage;

        public StorageContentManager(IFileStorage storage, IContentManager parent = null)
        {
            _storage = storage;
            Parent = parent;
        }

        public IContentManager Parent { get; }

        public T Load<T>(string assetName)
        {
            using (var stream = OpenStream(assetName))
            {
                if (stream != null && (typeof(T) == typeof(string) || typeof(T) == typeof(byte[])))
                {
                    var memory = new MemoryStream();
                    stream.CopyTo(memory);
                    var bytes = memory.ToArray();
                    return typeof(T) == typeof(string) ? (T)(object)System.Text.Encoding.UTF8.GetString(bytes) : (T)(object)bytes;
                }
            }

            var node = Monosyne.Scene.V3.Placeholder.Make(typeof(T), Path.GetFileNameWithoutExtension(assetName));
            return node is T t ? t : default(T);
        }

        public Stream OpenStream(string assetName)
        {
            if (_storage != null && _storage.StreamExists(assetName))
                return _storage.OpenStream(assetName);
            return Parent?.OpenStream(assetName);
        }

        public void Dispose() { }
    }

    public partial class ContentProvider
    {
        private readonly ContentHierarchy _hierarchy;

        /// <summary>Gives the content of the hierarchy (each path from its root's content manager).</summary>
        public ContentProvider(ContentHierarchy hierarchy) : this()
        {
            _hierarchy = hierarchy;
        }
    }
}

namespace Common.Utils
{
    /// <summary>The content builder of a running game.</summary>
    public class ContentBuilder : ContentSystem.ContentBuilder
    {
        public ContentBuilder(Monosyne.Game game) { Game = game; }

        public Monosyne.Game Game { get; }
    }
}
