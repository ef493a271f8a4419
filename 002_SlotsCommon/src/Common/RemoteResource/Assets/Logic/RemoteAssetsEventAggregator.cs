/*
 * Provides an event source for package-initialized notifications and a handler that turns one
 * package's outcome into a Task. RequestPackageHandler listens for one package id on the
 * aggregator's initialized event and on the download queue's cancel and fail events. The first
 * matching event completes Result with true, an OperationCanceledException, or the download's
 * exception, and cancels the handler's token so later events are ignored. Dispose cancels the
 * token and detaches the queue handlers but does not complete Result.
 */
using System;
using Core.Events;

namespace Slots.Common.RemoteResource.Assets
{
    public class RemoteAssetsEventAggregator : EventAggregatorBase
    {
        public readonly HistoricalEventSource<string> RemoteAssetsPackageInitialized = new HistoricalEventSource<string>();

        public override void Dispose()
        {
            RemoteAssetsPackageInitialized.Dispose();
        }
    }

    public class RemoteLazyAssetsReadyEvent
    {
        public string PackageId { get; }

        public RemoteLazyAssetsReadyEvent(string packageId)
        {
            PackageId = packageId;
        }
    }

    public class RequestPackageHandler : IDisposable
    {
        private readonly System.Threading.Tasks.TaskCompletionSource<bool> _completionSource;
        private readonly System.Threading.CancellationTokenSource _cancellationSource;
        private readonly string _expectedPackageId;
        private readonly RemoteResources.RemoteResourceDownloadQueue<string, Model.RemoteAssetsPackage> _downloadQueue;

        public System.Threading.Tasks.Task<bool> Result
        {
            get { return _completionSource.Task; }
        }

        public RequestPackageHandler(string packageId,
            RemoteResources.RemoteResourceDownloadQueue<string, Model.RemoteAssetsPackage> downloadQueue,
            RemoteAssetsEventAggregator eventAggregator)
        {
            _expectedPackageId = packageId;
            _downloadQueue = downloadQueue;
            _completionSource = new System.Threading.Tasks.TaskCompletionSource<bool>();
            _cancellationSource = new System.Threading.CancellationTokenSource();

            // The subscription is tied to _cancellationSource, which is cancelled on the first
            // matching event or on Dispose.
            eventAggregator.RemoteAssetsPackageInitialized.SubscribeWithCancellation(OnRemoteAssetsInitialized, _cancellationSource.Token);
            _downloadQueue.DownloadCanceled += OnCancelled;
            _downloadQueue.DownloadFailed += OnFailed;
        }

        public void Dispose()
        {
            _cancellationSource.Cancel();
            _downloadQueue.DownloadCanceled -= OnCancelled;
            _downloadQueue.DownloadFailed -= OnFailed;
        }

        private void OnRemoteAssetsInitialized(string packageId)
        {
            // After a match or Dispose every handler returns early, so only the first matching
            // outcome counts.
            if (_cancellationSource.IsCancellationRequested)
                return;

            if (_expectedPackageId == packageId)
            {
                _cancellationSource.Cancel();
                // TrySetResult is used so a second completion attempt on the same source returns
                // false instead of throwing.
                _completionSource.TrySetResult(true);
            }
        }

        private void OnCancelled(string packageId)
        {
            if (_cancellationSource.IsCancellationRequested)
                return;

            if (_expectedPackageId == packageId)
            {
                _cancellationSource.Cancel();
                // A queue cancellation for this package surfaces to awaiters of Result as
                // OperationCanceledException.
                _completionSource.TrySetException(new OperationCanceledException());
            }
        }

        private void OnFailed(string packageId, RemoteResources.RemoteResourceException ex)
        {
            if (_cancellationSource.IsCancellationRequested)
                return;

            if (_expectedPackageId == packageId)
            {
                _cancellationSource.Cancel();
                // The download queue's exception is passed on unchanged to awaiters of Result.
                _completionSource.TrySetException(ex);
            }
        }
    }
}
