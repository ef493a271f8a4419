/*
 * Downloads machine resource bundles, keyed by int id, through the shared RemoteResourceManager
 * base and adds reporting around it. For each download outcome, the base handler runs first and
 * then a GameAssetsDownloadedEvent is published. Its flag is true only for a finished download and
 * false for a cancel or a failure. Run writes a tracking event listing the bundle ids before
 * handing over to the base.
 */
using System.Collections.Generic;
using System.Linq;
using RemoteResources;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Analytics.EventStreaming.Events;
using Slots.Common.Events;

namespace Slots.Common.RemoteResource.Machines
{
    public class RemoteMachineManager : RemoteResourceManager<int, Model.RemoteMachineResource>, IRemoteMachineManager
    {
        private readonly IEventStream _eventStream;
        private readonly IEventPublisher _eventPublisher;
        
        public RemoteMachineManager(RemoteResourceManagerSettings remoteResourceManagerSettings,
                                    IRemoteResourceBundleInitializer<int, Model.RemoteMachineResource> remoteResourceBundleInitializer,
                                    IRemoteResourceBundleUpdater<int, Model.RemoteMachineResource> remoteResourceBundleUpdater,
                                    RemoteResourceBundleRepository<int, Model.RemoteMachineResource> remoteResourceBundleRepository,
                                    RemoteResourceDownloadQueue<int, Model.RemoteMachineResource> remoteResourceDownloadQueue,
                                    IRemoteResourceSettings<int, Model.RemoteMachineResource> settings,
                                    IRemoteResourceStorage storage,
                                    ProgressReporter<int> progressReporter,
                                    IEventStream eventStream,
                                    IEventPublisher eventPublisher) 
            : base(
                  remoteResourceManagerSettings, 
                  remoteResourceBundleInitializer, 
                  remoteResourceBundleUpdater, 
                  remoteResourceBundleRepository,
                  remoteResourceDownloadQueue, 
                  settings, 
                  storage, 
                  progressReporter)
        {
            _eventStream = eventStream;
            _eventPublisher = eventPublisher;
        }

        protected override void OnRemoteResourceDownloaded(int bundleId)
        {
            // The base handler finishes before listeners are told, and the same order holds in the
            // cancel and failure handlers below.
            base.OnRemoteResourceDownloaded(bundleId);
            _eventPublisher.SendMessage(new GameAssetsDownloadedEvent(bundleId, true));
        }

        protected override void OnRemoteResourceDownloadCanceled(int bundleId)
        {
            base.OnRemoteResourceDownloadCanceled(bundleId);
            _eventPublisher.SendMessage(new GameAssetsDownloadedEvent(bundleId, false));
        }

        protected override void OnRemoteResourceDownloadFailed(int bundleId, RemoteResourceException error)
        {
            base.OnRemoteResourceDownloadFailed(bundleId, error);
            _eventPublisher.SendMessage(new GameAssetsDownloadedEvent(bundleId, false));
        }
        
        public override void Run(RemoteResourceBundle<int, Model.RemoteMachineResource>[] bundles, IEnumerable<int> pendingBundleIds, IEnumerable<int> lockedBundleIds, 
                                 bool preDownloadNextLocked = false, int nextUnlockedBundleId = 0)
        {
            // e.g. bundles 12 and 40 give "12,40"; null bundles give an empty string, so the
            // tracking event is written even then.
            var ids = string.Join(",", bundles?.Select(i => i.Id.ToString()) ?? new List<string>());
            _eventStream.Write(EsEventsInternal.MachineTracking(nameof(RemoteMachineManager), ids));
            // All arguments pass through unchanged, including the defaults of false and 0 when the
            // caller omits them.
            base.Run(bundles, pendingBundleIds, lockedBundleIds, preDownloadNextLocked, nextUnlockedBundleId);
        }
    }
}
