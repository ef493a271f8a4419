/*
 * Places at most one static snapshot, taken through a fade widget, into the component manager, and
 * later removes it. SaveSnapshot and DestroySnapshot share the _snapshot field and a semaphore
 * with one slot. Each checks the field before and after taking the lock, so repeat calls return
 * early and concurrent calls do not create or remove the snapshot twice. DestroySnapshot is async
 * void, so callers cannot await it. It logs failures instead of throwing and clears the field, so
 * a later SaveSnapshot can build a new snapshot.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Scene.Components;
using XLog;

namespace TelmeRia.Shared.Slot
{
    public class SlotSnapshotProvider
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("SlotSnapshotProvider");
        private readonly Monosyne.Game _game;
        private readonly IComponentManager _componentManager;
        private readonly IStaticSnapshotProvider _snapshotProvider;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;
        private StaticSnapshotWrapperNode _snapshot;
        private readonly SemaphoreSlim _snapshotLock = new SemaphoreSlim(1);

        public SlotSnapshotProvider(Monosyne.Game game,
            IComponentManager componentManager,
            IStaticSnapshotProvider snapshotProvider,
            IFeaturesErrorsEventStream errorsEventStream)
        {
            _game = game;
            _componentManager = componentManager;
            _snapshotProvider = snapshotProvider;
            _errorsEventStream = errorsEventStream;
        }

        public async Task SaveSnapshot()
        {
            // This is a fast path without the lock. The check is repeated inside the lock because
            // another call may have created the snapshot while this one waited.
            if (_snapshot != null)
                return;

            using (await _snapshotLock.LockAsync())
            {
                if (_snapshot == null)
                {
                    var fadeWidgetNode = new Monosyne.Ext.Scene.FadeWidgetNode(_game, 0.8f);
                    await fadeWidgetNode.InitializeAsync();

                    _snapshot = _snapshotProvider.GetSnapshot(fadeWidgetNode);
                    await _snapshot.InitializeAsync();
                    _componentManager.Add(_snapshot);
                    _snapshot.AllowRendering = true;

                    // Awaiting the next frame pass delays completion until a frame has gone by
                    // with rendering enabled.
                    await _snapshot.Game.NextFrameActionPass;
                }
            }
        }

        public async void DestroySnapshot()
        {
            try
            {
                // A plain early return when there is nothing to remove; the lock is taken only
                // when a snapshot exists.
                if (_snapshot == null)
                    return;

                using (await _snapshotLock.LockAsync())
                {
                    if (_snapshot != null)
                    {
                        _componentManager.Remove(_snapshot, ComponentRemoveMode.Default);
                        // The lock is still held during this wait, so a concurrent SaveSnapshot
                        // cannot build a new snapshot until removal has passed a frame.
                        await _snapshot.Game.NextFrameActionPass;
                        _snapshot = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred when destroying the snapshot", ex);
                _errorsEventStream.LogFeatureError(GameErrorsEventType.EmergencyExitHandlingError,
                    "An error occurred when destroying the snapshot", ex);
                // The field is cleared even on failure, so later Save and Destroy calls do not
                // keep seeing the failed snapshot.
                _snapshot = null;
            }
        }
    }
}
