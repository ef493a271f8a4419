/*
 * Decides which overlays a big lobby icon shows for a slot and adds them to an overlay holder in
 * stacking order. Non-MCA icons get either a maintenance overlay alone, or a sequence: a lock
 * overlay if locked, at most one status badge chosen by a priority chain, a lock overlay on top,
 * and then the caller's dynamic overlays. MCA icons are handed to the base controller. The loading
 * overlay's scene node depends on whether the current room is the lobby, which is read from the
 * room observation service at call time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Slot;
using ZALVETIA.Common.UI.UserInterface.Crafting.SpecialItems;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges;
using ZALVETIA.Common.UI.UserInterface.Lobby.Services;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;
using ContentSystem;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Rooms;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.Model.Rooms.OverlayControllers
{
    public class BigIconOverlayController : OverlayController
    {
        private readonly CurrentRoomObservationService _currentRoomObservationService;
        /// <summary>
        /// Scene node names for the loading overlay: one for MCA icons, one for the LobbyV2 room,
        /// and one for every other room.
        /// </summary>
        private const string BigOverlayNodeNameMca = "MCAProgress";
        private const string BigOverlayNodeNameLobby = "SlotInProgressCommon";
        private const string BigOverlayNodeNameHighLimitRoom = "SlotInProgressTall";

        public BigIconOverlayController(
            Game game,
            ISlotsManager pluginsManager,
            IUiControlFactory uiControlFactory,
            IContentProvider contentProvider,
            ICraftingSpecialItemBadgeFactory craftingBadgeFactory,
            IAlbumSpecialItemBadgeFactory specialItemBadgeFactory,
            ICollectiblesIconSettings collectiblesIconSettings,
            GameIconRemoteController gameIconRemoteController,
            IFeaturesErrorsEventStream featuresErrorsEventStream,
            CurrentRoomObservationService currentRoomObservationService)
            : base(game, pluginsManager, uiControlFactory, contentProvider, craftingBadgeFactory, specialItemBadgeFactory, collectiblesIconSettings, gameIconRemoteController,
                featuresErrorsEventStream)
        {
            _currentRoomObservationService = currentRoomObservationService;
        }

        public override async Task AddOverlaysAsync(long slotId, IOverlayHolder overlayHolder, IReadOnlyList<IconOverlay> dynamicOverlays, bool forceLocked, bool forMca,
            CancellationToken token)
        {
            // MCA icons skip all of the game-info logic below.
            if (forMca)
            {
                await base.AddOverlaysAsync(slotId, overlayHolder, dynamicOverlays, forceLocked, true, token);
                return;
            }

            var gameInfo = SlotsManager.GetGameInfo((int)slotId);
            // Maintenance replaces every other overlay, including the lock and dynamic ones.
            if (gameInfo.maintenanceMode)
            {
                await AddOverlayAsync(overlayHolder, IconOverlay.Maintenance, false, token);
                return;
            }

            // A locked game gets the Lock overlay here first, and the lock overlay built further
            // down is added on top of it.
            if (SlotsManager.IsLocked(gameInfo))
            {
                await AddOverlayAsync(overlayHolder, IconOverlay.Lock, false, token);
                // Each await is followed by a cancellation check, so a cancelled request stops
                // adding overlays after the current one.
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }

            // Only the first matching branch adds a status badge, in this order: feature, VIP,
            // new, pay-to-unlock, upcoming, custom label. For example, a feature game that is also
            // new gets OpenToAllAndNew, while a feature game that is not new gets OpenToAll when
            // tallIconEnabled is set and Featured otherwise.
            if (gameInfo.featureGame && gameInfo.newGame)
            {
                await AddOverlayAsync(overlayHolder, IconOverlay.OpenToAllAndNew, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
            else if (gameInfo.featureGame)
            {
                await AddOverlayAsync(overlayHolder, gameInfo.tallIconEnabled ? IconOverlay.OpenToAll : IconOverlay.Featured, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
            else if (gameInfo.vipEnabled)
            {
                await AddOverlayAsync(overlayHolder, IconOverlay.EliteIcon, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
            else if (gameInfo.newGame)
            {
                await AddOverlayAsync(overlayHolder, IconOverlay.New, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
            else if (gameInfo.readyForUnlockByMoney)
            {
                await AddOverlayAsync(overlayHolder, IconOverlay.PayToUnlock, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
            else if (gameInfo.upcomming)
            {
                // Upcoming games are also turned golden before the coming-soon badge is added.
                overlayHolder.MakeGolden();
                await AddOverlayAsync(overlayHolder, IconOverlay.Comingsoon, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
            else if (gameInfo.customLabelEnabled && !gameInfo.featureGame)
            {
                await AddCustomStampOverlayAsync(overlayHolder, IconOverlay.CustomStamp, gameInfo.customLabelAssetId, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }

            // The non-short-circuit | binds tighter than &&, so this reads as (locked or
            // forceLocked) and not upcoming. An upcoming game therefore never gets the top lock
            // overlay, even when forced.
            if (SlotsManager.IsLocked(gameInfo) | forceLocked && !gameInfo.upcomming) // Lock icon is displayed on top
            {
                // The control is created first and attached only if the token has not been
                // cancelled. On cancellation it is disposed here, since it has not yet been added
                // to the holder.
                var icon = await UiControlFactory.CreateAndInitializeAsync<IconOverlayUiControl>(token, IconOverlay.Lock.ToString());
                if (token.IsCancellationRequested)
                {
                    icon?.Dispose();
                    return;
                }

                // The level type id is passed to the holder as an invariant-culture string, so the
                // text does not depend on the device locale.
                overlayHolder.AddLockOverlay(gameInfo.levelTypeId.ToString(CultureInfo.InvariantCulture), icon);
            }

            // Iterates a snapshot, so changes to the caller's list during the awaits below do not
            // affect this loop.
            var dynamicOverlaysCopy = new List<IconOverlay>(dynamicOverlays);
            foreach (var dynamicOverlay in dynamicOverlaysCopy)
            {
                await AddOverlayAsync(overlayHolder, dynamicOverlay, false, token);
                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
        }

        protected override Task AddLoadingOverlayAsync(IOverlayHolder overlayHolder, bool forMca, CancellationToken token)
        {
            // The room is read on each call: LobbyV2 picks the common node, any other room picks
            // the tall one, and forMca overrides both with the MCA node.
            var isLobbyRoom = _currentRoomObservationService.CurrentRoom == RoomName.LobbyV2;
            var bigOverlayNodeName = isLobbyRoom ? BigOverlayNodeNameLobby : BigOverlayNodeNameHighLimitRoom;

            if (forMca)
            {
                bigOverlayNodeName = BigOverlayNodeNameMca;
            }

            // Passes AddOverlayAsync a delegate that creates the control from the chosen node,
            // rather than a control that already exists.
            return AddOverlayAsync(overlayHolder, IconOverlay.Loading, async () => await UiControlFactory.CreateAndInitializeAsync<IconOverlayUiControl>(token, bigOverlayNodeName),
                token);
        }
    }
}
