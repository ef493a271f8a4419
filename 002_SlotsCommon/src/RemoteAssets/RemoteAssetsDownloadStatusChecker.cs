/*
 * Watches the remote assets download queue and publishes one RemoteAssetsDownloadCycleFinished
 * message once the status checker reports that the cycle is over. Every download outcome (success,
 * cancellation or failure) triggers the same check. When the check passes, the handlers are
 * detached before publishing, so later queue events cannot publish again. Dispose detaches them as
 * well, for the case where the cycle never finishes.
 */
using System;
using RemoteResources;
using Slots.Common.RemoteResource.Assets.Events;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class RemoteAssetsDownloadStatusChecker : IDisposable
    {
        private readonly RemoteResourceDownloadQueue<string, RemoteAssetsPackage> _remoteAssetsQueue;
        private readonly IRemoteAssetsDownloadStatusChecker _remoteAssetsDownloadStatusChecker;
        private readonly IEventPublisher _eventPublisher;

        public RemoteAssetsDownloadStatusChecker(RemoteResourceDownloadQueue<string, RemoteAssetsPackage> remoteAssetsQueue,
            IRemoteAssetsDownloadStatusChecker remoteAssetsDownloadStatusChecker,
            IEventPublisher eventPublisher)
        {
            _remoteAssetsQueue = remoteAssetsQueue;
            _remoteAssetsDownloadStatusChecker = remoteAssetsDownloadStatusChecker;
            _eventPublisher = eventPublisher;

            _remoteAssetsQueue.Downloaded += OnFinished;
            _remoteAssetsQueue.DownloadCanceled += OnFinished;
            _remoteAssetsQueue.DownloadFailed += OnFinished;
        }

        /// <summary>
        /// Two overloads match the two event signatures, and both ignore their arguments.
        /// </summary>
        private void OnFinished(string bundleId)
        {
            CheckAndNotifyOnFinished();
        }

        private void OnFinished(string bundleId, RemoteResourceException e)
        {
            CheckAndNotifyOnFinished();
        }

        private void CheckAndNotifyOnFinished()
        {
            if (_remoteAssetsDownloadStatusChecker.IsDownloadCycleFinished())
            {
                // Unsubscribing before publishing limits this instance to one message, even if
                // more downloads finish later.
                UnattachEvents();
                _eventPublisher.SendMessageAsync<RemoteAssetsDownloadCycleFinished>();
            }
        }

        private void UnattachEvents()
        {
            _remoteAssetsQueue.Downloaded -= OnFinished;
            _remoteAssetsQueue.DownloadCanceled -= OnFinished;
            _remoteAssetsQueue.DownloadFailed -= OnFinished;
        }

        public void Dispose()
        {
            UnattachEvents();
        }
    }
}
