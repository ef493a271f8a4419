// Stand-in for the maker's RemoteResources library: bundles of downloadable files (the game's own
// resource models), a download queue that fetches them over HTTP into a file store (resuming from
// the stored offset), and the manager that initializes, updates and downloads bundles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace RemoteResources
{
    public interface IDownloadable<out TBundleId>
    {
        TBundleId BundleId { get; }
        string FileName { get; }
        string Url { get; }
        int Size { get; }
        int Offset { get; set; }
        bool IsDownloaded { get; }
    }

    public interface ICanClone<out T>
    {
        T Clone();
    }

    public class RemoteResourceException : Exception
    {
        public RemoteResourceException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class RemoteResourceInvalidException : RemoteResourceException
    {
        public RemoteResourceInvalidException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public class RemoteResourceMissingException : RemoteResourceException
    {
        public RemoteResourceMissingException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public enum DownloadMode { Full, Limited, StopDownload }

    public class RemoteResourceBundle<TBundleId, TResource> where TResource : IDownloadable<TBundleId>
    {
        public RemoteResourceBundle(TBundleId id, List<TResource> resources)
        {
            Id = id;
            Resources = resources ?? new List<TResource>();
        }

        public TBundleId Id { get; }
        public List<TResource> Resources { get; set; }
        public bool IsDownloaded => Resources.All(r => r.IsDownloaded);

        public float Progress
        {
            get
            {
                long size = Resources.Sum(r => (long)r.Size);
                return size == 0 ? (IsDownloaded ? 1f : 0f) : Math.Min(1f, Resources.Sum(r => (long)Math.Min(r.Offset, r.Size)) / (float)size);
            }
        }
    }

    public interface IRemoteResourceProvider<TBundleId, TResource>
    {
        List<TResource> GetRemoteResources(TBundleId bundleId);
    }

    // Keeps what is known about downloaded resources (their offsets), by bundle.
    public interface IRemoteResourceSettings<TBundleId, TResource>
    {
        List<TResource> Get(TBundleId bundleId);
        void Set(TBundleId bundleId, List<TResource> resources);
        void Delete(TResource resource);
    }

    public interface IRemoteResourceStorage
    {
        string RootDirectory { get; }
        bool Exists(string fileName);
        Stream OpenRead(string fileName);
        Stream OpenAppend(string fileName, long offset);
        void DeleteFile(string fileName);
        int GetFileSize(string fileName);
    }

    public class FileRemoteResourceStorage : IRemoteResourceStorage
    {
        public FileRemoteResourceStorage(string rootDirectory)
        {
            RootDirectory = rootDirectory;
            Directory.CreateDirectory(rootDirectory);
        }

        public string RootDirectory { get; }

        private string PathOf(string fileName) => Path.Combine(RootDirectory, fileName);

        public bool Exists(string fileName) => File.Exists(PathOf(fileName));

        public Stream OpenRead(string fileName) => File.OpenRead(PathOf(fileName));

        public Stream OpenAppend(string fileName, long offset)
        {
            var path = PathOf(fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
            stream.SetLength(offset);
            stream.Position = offset;
            return stream;
        }

        public void DeleteFile(string fileName)
        {
            if (Exists(fileName)) File.Delete(PathOf(fileName));
        }

        public int GetFileSize(string fileName) => (int)new FileInfo(PathOf(fileName)).Length;
    }

    public interface IRemoteResourceVerifier
    {
        bool Verify<TBundleId>(IDownloadable<TBundleId> resource, bool thorough);
    }

    public interface IVersionComparer<in TResource>
    {
        int Compare(TResource resourceA, TResource resourceB);
    }

    public interface IRemoteResourceBundleInitializer<TBundleId, TResource> where TResource : IDownloadable<TBundleId>
    {
        void InitializeBundle(RemoteResourceBundle<TBundleId, TResource> bundle);
    }

    public interface IRemoteResourceBundleUpdater<TBundleId, TResource> where TResource : IDownloadable<TBundleId>
    {
        bool HasUpdate(RemoteResourceBundle<TBundleId, TResource> bundle);
        void Update(RemoteResourceBundle<TBundleId, TResource> bundle);
    }

    public class RemoteResourceBundleRepository<TBundleId, TResource> where TResource : IDownloadable<TBundleId>
    {
        private readonly Dictionary<TBundleId, RemoteResourceBundle<TBundleId, TResource>> _bundles = new Dictionary<TBundleId, RemoteResourceBundle<TBundleId, TResource>>();

        public void Add(RemoteResourceBundle<TBundleId, TResource> bundle)
        {
            lock (_bundles) _bundles[bundle.Id] = bundle;
        }

        public T Get<T>(TBundleId bundleId) where T : RemoteResourceBundle<TBundleId, TResource>
        {
            lock (_bundles) return _bundles.TryGetValue(bundleId, out var bundle) ? bundle as T : null;
        }

        public RemoteResourceBundle<TBundleId, TResource> Get(TBundleId bundleId) => Get<RemoteResourceBundle<TBundleId, TResource>>(bundleId);

        public IReadOnlyList<RemoteResourceBundle<TBundleId, TResource>> GetAll()
        {
            lock (_bundles) return _bundles.Values.ToList();
        }
    }

    public class ProgressReporter<TBundleId>
    {
        public event Action<TBundleId, float> ProgressChanged = (id, progress) => { };

        public void Report(TBundleId bundleId, float progress) => ProgressChanged(bundleId, progress);
    }

    public class RemoteResourceManagerSettings
    {
        public TimeSpan RequestTimeout { get; set; } = TimeSpan.FromMinutes(5);
        public int BufferSize { get; set; } = 64 * 1024;
        public bool ThoroughVerification { get; set; } = true;
    }
}
