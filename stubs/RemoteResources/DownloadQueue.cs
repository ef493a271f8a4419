// Stand-in for the maker's RemoteResources library: the download queue (priority first, one bundle at
// a time) and the manager over it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace RemoteResources
{
    public class RemoteResourceDownloadQueue<TBundleId, TResource> : IDisposable where TResource : IDownloadable<TBundleId>
    {
        private readonly RemoteResourceBundleRepository<TBundleId, TResource> _repository;
        private readonly IRemoteResourceStorage _storage;
        private readonly IRemoteResourceSettings<TBundleId, TResource> _settings;
        private readonly IRemoteResourceVerifier _verifier;
        private readonly RemoteResourceManagerSettings _managerSettings;
        private readonly HttpClient _client;
        private readonly LinkedList<TBundleId> _queue = new LinkedList<TBundleId>();
        private readonly HashSet<TBundleId> _allowedInLimitedMode = new HashSet<TBundleId>();
        private readonly CancellationTokenSource _disposeCts = new CancellationTokenSource();
        private readonly SemaphoreSlim _signal = new SemaphoreSlim(0);
        private CancellationTokenSource _currentCts;
        private TBundleId _current;
        private bool _busy;

        public RemoteResourceDownloadQueue(RemoteResourceBundleRepository<TBundleId, TResource> repository, IRemoteResourceStorage storage,
            IRemoteResourceSettings<TBundleId, TResource> settings, IRemoteResourceVerifier verifier = null, RemoteResourceManagerSettings managerSettings = null)
        {
            _repository = repository;
            _storage = storage;
            _settings = settings;
            _verifier = verifier;
            _managerSettings = managerSettings ?? new RemoteResourceManagerSettings();
            _client = new HttpClient { Timeout = _managerSettings.RequestTimeout };
            Task.Run(WorkLoop);
        }

        public DownloadMode Mode { get; private set; } = DownloadMode.Full;

        public event Action<TBundleId> DownloadStarting = id => { };
        public event Action<TBundleId> Downloaded = id => { };
        public event Action<TBundleId> DownloadCanceled = id => { };
        public event Action<TBundleId, RemoteResourceException> DownloadFailed = (id, e) => { };
        public event Action<TBundleId, float> ProgressChanged = (id, p) => { };

        public void EnqueuePriority(TBundleId bundleId) => Enqueue(bundleId, true);

        public void EnqueueNonPriority(TBundleId bundleId) => Enqueue(bundleId, false);

        public void EnsureAllowedInLimitedMode(TBundleId bundleId)
        {
            lock (_queue) _allowedInLimitedMode.Add(bundleId);
        }

        public bool IsInQueue(TBundleId bundleId)
        {
            lock (_queue) return _queue.Contains(bundleId) || (_busy && Equals(_current, bundleId));
        }

        public void Cancel(TBundleId bundleId)
        {
            bool removed;
            lock (_queue)
            {
                removed = _queue.Remove(bundleId);
                if (_busy && Equals(_current, bundleId)) _currentCts?.Cancel();
            }

            if (removed) DownloadCanceled(bundleId);
        }

        public void SwitchDownloadMode(DownloadMode mode)
        {
            lock (_queue)
            {
                Mode = mode;
                if (mode == DownloadMode.StopDownload || (mode == DownloadMode.Limited && _busy && !_allowedInLimitedMode.Contains(_current)))
                {
                    _currentCts?.Cancel();
                }
            }

            _signal.Release();
        }

        private void Enqueue(TBundleId bundleId, bool priority)
        {
            lock (_queue)
            {
                if (_queue.Contains(bundleId) || (_busy && Equals(_current, bundleId))) return;
                if (priority) _queue.AddFirst(bundleId); else _queue.AddLast(bundleId);
            }

            _signal.Release();
        }

        private bool TryTakeNext(out TBundleId bundleId)
        {
            lock (_queue)
            {
                bundleId = default;
                if (Mode == DownloadMode.StopDownload) return false;
                var node = _queue.First;
                while (node != null && Mode == DownloadMode.Limited && !_allowedInLimitedMode.Contains(node.Value)) node = node.Next;
                if (node == null) return false;
                _queue.Remove(node);
                bundleId = node.Value;
                _current = bundleId;
                _busy = true;
                _currentCts = CancellationTokenSource.CreateLinkedTokenSource(_disposeCts.Token);
                return true;
            }
        }

        private async Task WorkLoop()
        {
            while (!_disposeCts.IsCancellationRequested)
            {
                try
                {
                    await _signal.WaitAsync(_disposeCts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }

                while (TryTakeNext(out var bundleId))
                {
                    await DownloadBundle(bundleId, _currentCts.Token).ConfigureAwait(false);
                    lock (_queue) _busy = false;
                }
            }
        }

        private async Task DownloadBundle(TBundleId bundleId, CancellationToken token)
        {
            var bundle = _repository.Get(bundleId);
            if (bundle == null)
            {
                DownloadFailed(bundleId, new RemoteResourceMissingException($"Unknown bundle [{bundleId}]"));
                return;
            }

            DownloadStarting(bundleId);
            try
            {
                foreach (var resource in bundle.Resources.Where(r => !r.IsDownloaded))
                {
                    await DownloadResource(bundle, resource, token).ConfigureAwait(false);
                    if (_verifier != null && !_verifier.Verify(resource, _managerSettings.ThoroughVerification))
                    {
                        _storage.DeleteFile(resource.FileName);
                        resource.Offset = 0;
                        _settings.Set(bundleId, bundle.Resources);
                        throw new RemoteResourceInvalidException($"Resource [{resource.FileName}] of bundle [{bundleId}] failed verification");
                    }
                }

                _settings.Set(bundleId, bundle.Resources);
                Downloaded(bundleId);
            }
            catch (OperationCanceledException)
            {
                _settings.Set(bundleId, bundle.Resources);
                DownloadCanceled(bundleId);
            }
            catch (RemoteResourceException e)
            {
                DownloadFailed(bundleId, e);
            }
            catch (Exception e)
            {
                _settings.Set(bundleId, bundle.Resources);
                DownloadFailed(bundleId, new RemoteResourceException($"Download of bundle [{bundleId}] failed", e));
            }
        }

        private async Task DownloadResource(RemoteResourceBundle<TBundleId, TResource> bundle, TResource resource, CancellationToken token)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, resource.Url);
            if (resource.Offset > 0) request.Headers.Range = new RangeHeaderValue(resource.Offset, null);
            using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new RemoteResourceMissingException($"Resource [{resource.Url}] is missing");
                }

                response.EnsureSuccessStatusCode();
                if (response.StatusCode != HttpStatusCode.PartialContent) resource.Offset = 0;
                using (var input = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                using (var output = _storage.OpenAppend(resource.FileName, resource.Offset))
                {
                    var buffer = new byte[_managerSettings.BufferSize];
                    int read;
                    while ((read = await input.ReadAsync(buffer, 0, buffer.Length, token).ConfigureAwait(false)) > 0)
                    {
                        await output.WriteAsync(buffer, 0, read, token).ConfigureAwait(false);
                        resource.Offset += read;
                        ProgressChanged(bundle.Id, bundle.Progress);
                    }
                }
            }
        }

        public void Dispose()
        {
            _disposeCts.Cancel();
            _client.Dispose();
        }
    }

    public interface IRemoteResourceManager<TBundleId, TResource> where TResource : IDownloadable<TBundleId>
    {
        bool IsDownloaded(TBundleId bundleId);
        bool IsPending(TBundleId bundleId);
        void Download(TBundleId bundleId);
        void SwitchDownloadMode(DownloadMode mode);
    }

    public class RemoteResourceManager<TBundleId, TResource> : IRemoteResourceManager<TBundleId, TResource>, IDisposable
        where TResource : IDownloadable<TBundleId>
    {
        private readonly IRemoteResourceBundleInitializer<TBundleId, TResource> _initializer;
        private readonly IRemoteResourceBundleUpdater<TBundleId, TResource> _updater;
        private readonly RemoteResourceBundleRepository<TBundleId, TResource> _repository;
        private readonly RemoteResourceDownloadQueue<TBundleId, TResource> _queue;
        private readonly ProgressReporter<TBundleId> _progressReporter;

        public RemoteResourceManager(RemoteResourceManagerSettings settings,
            IRemoteResourceBundleInitializer<TBundleId, TResource> initializer,
            IRemoteResourceBundleUpdater<TBundleId, TResource> updater,
            RemoteResourceBundleRepository<TBundleId, TResource> repository,
            RemoteResourceDownloadQueue<TBundleId, TResource> queue,
            IRemoteResourceSettings<TBundleId, TResource> resourceSettings,
            IRemoteResourceStorage storage,
            ProgressReporter<TBundleId> progressReporter)
        {
            Settings = settings;
            _initializer = initializer;
            _updater = updater;
            _repository = repository;
            _queue = queue;
            ResourceSettings = resourceSettings;
            Storage = storage;
            _progressReporter = progressReporter;
            _queue.DownloadStarting += OnRemoteResourceDownloadStarting;
            _queue.Downloaded += OnRemoteResourceDownloaded;
            _queue.DownloadCanceled += OnRemoteResourceDownloadCanceled;
            _queue.DownloadFailed += OnRemoteResourceDownloadFailed;
            _queue.ProgressChanged += _progressReporter.Report;
        }

        protected RemoteResourceManagerSettings Settings { get; }
        protected IRemoteResourceSettings<TBundleId, TResource> ResourceSettings { get; }
        protected IRemoteResourceStorage Storage { get; }

        // Takes the bundles, brings each up to date and initializes it, and queues the pending ones
        // (a locked bundle only when it is the next to unlock and pre-download is asked for).
        public virtual void Run(RemoteResourceBundle<TBundleId, TResource>[] bundles, IEnumerable<TBundleId> pendingBundleIds, IEnumerable<TBundleId> lockedBundleIds,
            bool preDownloadNextLocked = false, TBundleId nextUnlockedBundleId = default)
        {
            foreach (var bundle in bundles ?? new RemoteResourceBundle<TBundleId, TResource>[0])
            {
                _repository.Add(bundle);
                if (_updater.HasUpdate(bundle))
                {
                    _updater.Update(bundle);
                }

                _initializer.InitializeBundle(bundle);
            }

            var locked = new HashSet<TBundleId>(lockedBundleIds ?? Enumerable.Empty<TBundleId>());
            foreach (var bundleId in pendingBundleIds ?? Enumerable.Empty<TBundleId>())
            {
                if (IsPending(bundleId) && (!locked.Contains(bundleId) || (preDownloadNextLocked && Equals(bundleId, nextUnlockedBundleId))))
                {
                    _queue.EnqueueNonPriority(bundleId);
                }
            }
        }

        public virtual bool IsDownloaded(TBundleId bundleId) => _repository.Get(bundleId)?.IsDownloaded ?? false;

        public bool IsPending(TBundleId bundleId)
        {
            var bundle = _repository.Get(bundleId);
            return bundle != null && !bundle.IsDownloaded;
        }

        public void Download(TBundleId bundleId) => _queue.EnqueuePriority(bundleId);

        public void SwitchDownloadMode(DownloadMode mode) => _queue.SwitchDownloadMode(mode);

        protected virtual void OnRemoteResourceDownloadStarting(TBundleId bundleId) => _progressReporter.Report(bundleId, _repository.Get(bundleId)?.Progress ?? 0f);

        protected virtual void OnRemoteResourceDownloaded(TBundleId bundleId) => _progressReporter.Report(bundleId, 1f);

        protected virtual void OnRemoteResourceDownloadCanceled(TBundleId bundleId)
        {
        }

        protected virtual void OnRemoteResourceDownloadFailed(TBundleId bundleId, RemoteResourceException error)
        {
        }

        public virtual void Dispose()
        {
            _queue.DownloadStarting -= OnRemoteResourceDownloadStarting;
            _queue.Downloaded -= OnRemoteResourceDownloaded;
            _queue.DownloadCanceled -= OnRemoteResourceDownloadCanceled;
            _queue.DownloadFailed -= OnRemoteResourceDownloadFailed;
            _queue.ProgressChanged -= _progressReporter.Report;
        }
    }
}
