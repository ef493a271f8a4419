/*
 * Builds the badge overlays drawn on a lobby game icon. AddOverlaysAsync reads the slot's game
 * info from the slots manager and adds status overlays in a fixed order, then the lock overlay,
 * the title ribbon and the caller's dynamic overlays. Each overlay goes through the virtual
 * AddOverlayAsync, which routes to a type-specific factory and then to a protected helper that
 * creates the node and hands it to the IOverlayHolder. Subclasses change the result by overriding
 * these steps. The token is checked after every await, and nodes created after cancellation are
 * disposed rather than added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using ZALVETIA.Common.UI.Model.Slot;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.SpecialBadges;
using ZALVETIA.Common.UI.UserInterface.Crafting.SpecialItems;
using ZALVETIA.Common.UI.UserInterface.Lobby.Services;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.Model.Crafting;
using Slots.Common.Screen;
using XLog;

namespace ZALVETIA.Common.UI.Model.Rooms.OverlayControllers
{
    /// <summary>
    /// Overlay controller that adds no album, crafting or custom stamp overlays; every other
    /// overlay is built exactly as in the base class.
    /// </summary>
    public class ContestOverlayController : OverlayController
    {
        #region Constructor

        public ContestOverlayController(
            Game game,
            ISlotsManager slotsManager,
            Slots.Common.Screen.IUiControlFactory uiControlFactory,
            IContentProvider contentProvider,
            ICraftingSpecialItemBadgeFactory craftingBadgeFactory,
            IAlbumSpecialItemBadgeFactory albumBadgeFactory,
            ICollectiblesIconSettings collectiblesIconSettings,
            GameIconRemoteController gameIconRemoteController,
            IFeaturesErrorsEventStream featuresErrorsEventStream)
            : base(
                game,
                slotsManager,
                uiControlFactory,
                contentProvider,
                craftingBadgeFactory,
                albumBadgeFactory,
                collectiblesIconSettings,
                gameIconRemoteController,
                featuresErrorsEventStream)
        {
        }

        #endregion

        /// <summary>
        /// Returning a completed task lets the caller's await finish at once with nothing added to
        /// the holder.
        /// </summary>
        protected override Task AddAlbumOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        protected override Task AddCraftingOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        protected override Task AddCustomStampOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, long assetId,
            CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Base overlay builder. Its public entry points are AddOverlaysAsync for a whole icon and
    /// AddOverlayAsync for one overlay type, and the protected virtual methods are the extension
    /// points for subclasses.
    /// </summary>
    public class OverlayController : IOverlayController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OverlayController));

        private readonly Game _game;

        private readonly IContentProvider _contentProvider;

        private readonly ICraftingSpecialItemBadgeFactory _craftingBadgeFactory;

        private readonly IAlbumSpecialItemBadgeFactory _albumBadgeFactory;

        private readonly ICollectiblesIconSettings _collectiblesIconSettings;

        /// <summary>
        /// SlotsManager and UiControlFactory are protected so subclasses can look up game info and
        /// create controls themselves.
        /// </summary>
        protected readonly ISlotsManager SlotsManager;

        protected readonly IUiControlFactory UiControlFactory;

        private readonly GameIconRemoteController _gameIconRemoteController;

        private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;

        /// <summary>
        /// The most recent lock animation control. ShowLockAnimationAsync removes the previous one
        /// from its parent container and disposes it before creating the next.
        /// </summary>
        private LobbyLockOverlayUiControl _lockOverlay;

        #region Constructor

        /// <summary>
        /// Only stores the injected services; no overlay work happens until one of the Add or Show
        /// methods is called.
        /// </summary>
        public OverlayController(
            Game game,
            ISlotsManager slotsManager,
            IUiControlFactory uiControlFactory,
            IContentProvider contentProvider,
            ICraftingSpecialItemBadgeFactory craftingBadgeFactory,
            IAlbumSpecialItemBadgeFactory albumBadgeFactory,
            ICollectiblesIconSettings collectiblesIconSettings,
            GameIconRemoteController gameIconRemoteController,
            IFeaturesErrorsEventStream featuresErrorsEventStream)
        {
            _game                      = game;
            SlotsManager               = slotsManager;
            UiControlFactory           = uiControlFactory;
            _contentProvider           = contentProvider;
            _craftingBadgeFactory      = craftingBadgeFactory;
            _albumBadgeFactory         = albumBadgeFactory;
            _collectiblesIconSettings  = collectiblesIconSettings;
            _gameIconRemoteController  = gameIconRemoteController;
            _featuresErrorsEventStream = featuresErrorsEventStream;
        }

        #endregion

        /// <summary>
        /// Overlays are added strictly one after another because each is awaited before the next
        /// starts. If the token fires, the method returns early, leaving only the overlays added so
        /// far.
        /// </summary>
        public virtual async Task AddOverlaysAsync(long slotId, IOverlayHolder overlayHolder,
            IReadOnlyList<IconOverlay> dynamicOverlays, bool forceLocked, bool forMca,
            CancellationToken token)
        {
            // Context is appended as the method runs, so an error log shows the slot id, whether
            // the holder was null, and whether game info was found.
            string logsString = $"SlotId: {slotId}, overlayHolder is null: {overlayHolder == null}, forceLocked: {forceLocked}. ";
            try
            {
                // Slot id 0 gets no game lookup; the icon is only made golden and no overlays are
                // added.
                if (slotId == 0)
                {
                    overlayHolder.MakeGolden();
                    return;
                }

                var slotInfo = SlotsManager.GetGameInfo((int) slotId);

                // Whether the lookup returned null is recorded before slotInfo is first used, so
                // any failure below is logged with that fact.
                logsString += $"Is gameInfo null: {slotInfo == null}.";

                // A game that is both featured and new gets the single combined OpenToAllAndNew
                // overlay instead of separate New and OpenToAll ones.
                if (slotInfo.featureGame && slotInfo.newGame)
                {
                    await AddOverlayAsync(overlayHolder, IconOverlay.OpenToAllAndNew, forMca, token);
                    // Checking the token after each await stops the method before it starts
                    // creating the next overlay.
                    if (token.IsCancellationRequested)
                        return;
                }
                else
                {
                    if (slotInfo.newGame)
                    {
                        await AddOverlayAsync(overlayHolder, IconOverlay.New, forMca, token);
                        if (token.IsCancellationRequested)
                            return;
                    }

                    // OpenToAll is skipped for upcoming games, which get the Comingsoon overlay
                    // further down instead.
                    if (slotInfo.featureGame && !slotInfo.upcomming)
                    {
                        await AddOverlayAsync(overlayHolder, IconOverlay.OpenToAll, forMca, token);
                        if (token.IsCancellationRequested)
                            return;
                    }
                }

                // The maintenance, elite and puzzle checks are independent, so one slot can
                // receive several of these overlays, added in this order.
                if (slotInfo.maintenanceMode)
                {
                    await AddOverlayAsync(overlayHolder, IconOverlay.Maintenance, forMca, token);
                    if (token.IsCancellationRequested)
                        return;
                }

                if (slotInfo.vipEnabled)
                {
                    await AddOverlayAsync(overlayHolder, IconOverlay.EliteIcon, forMca, token);
                    if (token.IsCancellationRequested)
                        return;
                }

                if (slotInfo.additionalFeatureEnabled)
                {
                    await AddOverlayAsync(overlayHolder, IconOverlay.Puzzle, forMca, token);
                    if (token.IsCancellationRequested)
                        return;
                }

                if (slotInfo.upcomming)
                {
                    // The icon is made golden before the coming-soon overlay is requested.
                    overlayHolder.MakeGolden();
                    await AddOverlayAsync(overlayHolder, IconOverlay.Comingsoon, forMca, token);
                    if (token.IsCancellationRequested)
                        return;
                }

                // Custom stamps apply only to non-featured games and use the asset id taken from
                // the game info.
                if (slotInfo.customLabelEnabled && !slotInfo.featureGame)
                {
                    await AddCustomStampOverlayAsync(overlayHolder, IconOverlay.CustomStamp, slotInfo.customLabelAssetId,
                        token);
                    if (token.IsCancellationRequested)
                        return;
                }

                // The lock appears when the slots manager reports the slot locked or the caller
                // forces it, but never for an upcoming game.
                if ((SlotsManager.IsLocked(slotInfo) || forceLocked) &&
                    !slotInfo.upcomming)
                {
                    // The lock control is created here directly, not through AddOverlayAsync,
                    // because it is added with AddLockOverlay together with the level type id as
                    // text.
                    var control = await UiControlFactory.CreateAndInitializeAsync<IconOverlayUiControl>(token,
                        IconOverlay.Lock);
                    if (token.IsCancellationRequested)
                    {
                        // A control finished after cancellation is disposed instead of added; the
                        // null-conditional call covers a null result.
                        control?.Dispose();
                        return;
                    }

                    // InvariantCulture keeps the level number free of locale-specific formatting.
                    overlayHolder.AddLockOverlay(slotInfo.levelTypeId.ToString(CultureInfo.InvariantCulture), control);
                }

                await AddOverlayAsync(overlayHolder, IconOverlay.TitleRibbon, forMca, token);

                // Distinct removes repeated types from the caller's list, so each dynamic overlay
                // is requested only once.
                var initialProviderOverlays =
                    new List<IconOverlay>(dynamicOverlays.Distinct());

                foreach (var iconOverlay in initialProviderOverlays)
                {
                    await AddOverlayAsync(overlayHolder, iconOverlay, forMca, token);
                    if (token.IsCancellationRequested)
                        return;
                }
            }
            catch (OperationCanceledException)
            {
                // Ignore.
            }
            catch (Exception e)
            {
                // Any other exception is logged and sent to the feature error stream rather than
                // rethrown, so the caller's await completes normally.
                Log.Error($"Error while creating overlays: {logsString}.");
                _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.ErrorWhileCreatingOverlayIcon,
                    logsString, e);
            }
        }

        /// <summary>
        /// The collectibles overlay type from settings is checked first, so it takes precedence
        /// even if it equals Loading or Crafting. Loading and Crafting go to their own virtual
        /// methods, and every other type becomes an IconOverlayUiControl created from
        /// type.String().
        /// </summary>
        public virtual Task AddOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, bool forMca, CancellationToken token)
        {
            if (type == _collectiblesIconSettings.IconOverlay)
                return AddAlbumOverlayAsync(overlayHolder, type, token);

            switch (type)
            {
                case IconOverlay.Loading:
                    return AddLoadingOverlayAsync(overlayHolder, forMca, token);
                case IconOverlay.Crafting:
                    return AddCraftingOverlayAsync(overlayHolder, type, token);
            }

            return AddOverlayAsync(overlayHolder, type, async () =>
            {
                return await UiControlFactory.CreateAndInitializeAsync<IconOverlayUiControl>(token, type.String());
            }, token);
        }

        protected virtual Task AddLoadingOverlayAsync(IOverlayHolder overlayHolder, bool forMca, CancellationToken token)
        {
            return AddOverlayAsync(overlayHolder, IconOverlay.Loading,
                async () => await UiControlFactory.CreateAndInitializeAsync<IconOverlayUiControl>(token, IconOverlay.Loading.String()), token);
        }

        /// <summary>
        /// The crafting badge always uses Regular rarity; type is passed through so the holder
        /// receives it under the requested overlay type.
        /// </summary>
        protected virtual Task AddCraftingOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type,
            CancellationToken token)
        {
            return AddOverlayAsync(overlayHolder, type,
                async () => await _craftingBadgeFactory.GetSpecialItemBadgeAsync(CraftingBoxResourceRarity.Regular,
                    token), token);
        }

        /// <summary>
        /// The album badge always uses Regular size; the node comes from the album badge factory
        /// rather than the UI control factory.
        /// </summary>
        protected virtual Task AddAlbumOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type,
            CancellationToken token)
        {
            return AddOverlayAsync(overlayHolder, type,
                async () => await _albumBadgeFactory.GetSpecialItemAsync(SpecialItemBadgeSize.Regular,
                    token), token);
        }

        /// <summary>
        /// The stamp node is fetched from the remote icon controller by the slot's custom label
        /// asset id.
        /// </summary>
        protected virtual Task AddCustomStampOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, long assetId, CancellationToken token)
        {
            return AddOverlayAsync(overlayHolder, type, async () => await _gameIconRemoteController.GetCustomIconAsync(assetId, token), token);
        }

        /// <summary>
        /// This is the final step shared by every overlay. It runs the factory, disposes the node
        /// if cancellation arrived during creation, and adds it only when it is not null, so a null
        /// factory result adds nothing. OperationCanceledException is swallowed here; any other
        /// exception reaches the caller, such as the catch in AddOverlaysAsync.
        /// </summary>
        protected async Task AddOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type,
            Func<Task<AbstractNode>> overlayFactory, CancellationToken token)
        {
            try
            {
                var uiControl = await overlayFactory.Invoke();
                if (token.IsCancellationRequested)
                {
                    uiControl?.Dispose();
                    return;
                }

                if (uiControl != null)
                    overlayHolder.AddOverlay(type, uiControl);
            }
            catch (OperationCanceledException)
            {
                // Ignore.
            }
        }

        /// <summary>
        /// Replaces any earlier lock animation. The old control is detached from its parent
        /// container and disposed with its children, then a new one is created, placed in the
        /// LockTitle slot and shown with the level text.
        /// </summary>
        public async Task ShowLockAnimationAsync(IOverlayHolder overlayHolder, string level,
            CancellationToken token)
        {
            (_lockOverlay?.Parent as ContainerNode)?.RemoveChild(_lockOverlay, ComponentRemoveMode.DisposeRecursively);

            _lockOverlay = await UiControlFactory.CreateAndInitializeAsync<LobbyLockOverlayUiControl>(token);

            // Lock can already be added due to single onlydisplayedonclient stamp
            overlayHolder.RemoveOverlay(IconOverlay.LockTitle);
            // Removing first means that only the new control remains under LockTitle.
            overlayHolder.AddOverlay(IconOverlay.LockTitle, _lockOverlay);
            _lockOverlay.Show(level);
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are left out of code compiled
        /// without the DEV_BUILD symbol, so the slot id label exists only in those builds.
        /// </summary>
        [Conditional("DEV_BUILD")]
        protected void SetSlotId(IOverlayHolder overlayHolder, long slotId)
        {
            var fontsContentNode = _contentProvider.Get("Common/Fonts");
            BitmapTextNode slotIdText = new BitmapTextNode(_game, fontsContentNode.ContentManager)
            {
                FontName = "TodaySHOP-Medium_1.fnt",
                Id       = $"gameSubTypeId={slotId}"
            };
            // The id text is drawn at half scale and shifted by -10 on both axes from the holder's
            // origin.
            slotIdText.TransformModel.Position = new Vector2D(-10f, -10f);
            slotIdText.TransformModel.Scale    = new Vector2D(0.5f, 0.5f);
            slotIdText.TextRenderer.Text       = slotId.ToString();

            overlayHolder.AddOverlay(IconOverlay.SlotId, slotIdText);
        }
    }

    /// <summary>
    /// Extends BigIconOverlayController, passing it the room observation service, and suppresses
    /// the coming-soon and open-to-all overlays.
    /// </summary>
    public class Xmas4OverlayController : BigIconOverlayController
    {
        /// <summary>
        /// Types in this list are dropped by the AddOverlayAsync override below.
        /// </summary>
        private readonly IReadOnlyList<IconOverlay> _disabledOverlays = new List<IconOverlay>
        {
            IconOverlay.Comingsoon,
            IconOverlay.OpenToAll,
            IconOverlay.OpenToAllAndNew
        };

        #region Constructor

        public Xmas4OverlayController(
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
            : base(
                game,
                pluginsManager,
                uiControlFactory,
                contentProvider,
                craftingBadgeFactory,
                specialItemBadgeFactory,
                collectiblesIconSettings,
                gameIconRemoteController,
                featuresErrorsEventStream,
                currentRoomObservationService)
        {
        }

        #endregion

        private bool IsOverlayDisabled(IconOverlay type)
        {
            return _disabledOverlays.Contains(type);
        }

        /// <summary>
        /// Filtering at this virtual entry point also covers calls made by
        /// OverlayController.AddOverlaysAsync. For example, a new featured game requests
        /// OpenToAllAndNew and ends up with neither that overlay nor a separate New one.
        /// </summary>
        public override Task AddOverlayAsync(IOverlayHolder overlayHolder, IconOverlay type, bool forMca, CancellationToken token)
        {
            if (IsOverlayDisabled(type))
                return Task.CompletedTask;

            return base.AddOverlayAsync(overlayHolder, type, forMca, token);
        }
    }
}
