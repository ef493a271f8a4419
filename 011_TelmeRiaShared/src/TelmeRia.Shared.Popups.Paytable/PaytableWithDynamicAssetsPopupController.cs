/*
 * Builds a paytable popup from remotely loaded dynamic assets for the current slot and shows it on
 * the current stage. OnInitializeAsync builds it through PreparePaytableAsync, which checks the
 * remote resource, counts paytable pages and feeds images and sounds into the UI builder; any
 * failure is logged and reported, leaving Popup null. OnStart then shows the popup if one exists
 * and completes with Unit.Nothing on every path, and OnDispose disposes it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.SlotGame.Paytable;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.Controllers;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Slot.DynamicAssets;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using XLog;
using Slots.Common.Analytics.EventStreaming;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// Controller for displaying paytable with dynamic assets
    /// </summary>
    public class PaytableWithDynamicAssetsPopupController : ControllerWithResultBase
    {
        private readonly IRemoteLazyAssetsCommander _remoteLazyAssetsCommander;
        private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly DynamicAssetsUiControlBuilderFactory _uiBuilder;
        /// <summary>
        /// Protected, along with Popup, so derived controllers can use the current stage and the
        /// built popup.
        /// </summary>
        protected readonly IStageHolder StageHolder;

        private XLog.Logger Log = LogManager.Default.GetLogger("PaytableWithDynamicAssetsPopupController");

        /// <summary>
        /// Null until OnInitializeAsync succeeds, and it stays null after any build failure.
        /// </summary>
        protected PaytableWithDynamicAssetsPopup Popup;

        public PaytableWithDynamicAssetsPopupController(
            IRemoteLazyAssetsCommander remoteLazyAssetsCommander,
            IFeaturesErrorsEventStream featuresErrorsEventStream,
            IDynamicAssetsService dynamicAssetsService,
            ICurrentSlotIdStorage currentSlotIdStorage,
            DynamicAssetsUiControlBuilderFactory uiBuilder,
            IStageHolder stageHolder
        )
        {
            _remoteLazyAssetsCommander = remoteLazyAssetsCommander;
            _featuresErrorsEventStream = featuresErrorsEventStream;
            _dynamicAssetsService = dynamicAssetsService;
            _currentSlotIdStorage = currentSlotIdStorage;
            _uiBuilder = uiBuilder;

            StageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = StageHolder.CurrentStage.StageCancellationToken;
                Popup = await PreparePaytableAsync(token);
            }
            catch (Exception e)
            {
                // Every failure, including cancellation and a missing remote resource, is sent to
                // the feature error stream and logged with the same message; the controller still
                // starts, and OnStart then skips the display.
                string message;
                message = $"{nameof(PaytableWithDynamicAssetsPopupController)}. Fail to build paytable with dynamic assets. ErrorMessage: {e.Message}";
                _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.ImageUiComponent, message, e);
                Log.Error(message);
            }
        }

        private async Task<PaytableWithDynamicAssetsPopup> PreparePaytableAsync(CancellationToken token)
        {
            // Throws RemoteResourceException when the popup's remote resource is not available,
            // before any asset lookup is made.
            if (!await _remoteLazyAssetsCommander.IsAvailableResource<PaytableWithDynamicAssetsPopup>(RemoteAssetsType.PaytableWithDynamicAssetsPopup))
            {
                throw new RemoteResources.RemoteResourceException(
                    $"Remote resources {nameof(PaytableWithDynamicAssetsPopup)} is not loaded from server");
            }

            // The key is the paytable prefix followed by the current slot id, so slot 42 gets the
            // prefix with 42 appended.
            string assetKey = $"{DynamicAssetKey.Paytable.String()}{_currentSlotIdStorage.CurrentSlotId}";

            var paytableDynamicAssetInfo = await _dynamicAssetsService.GetJsonItemGroupAsync(assetKey, SlotDynamicAssetType.Paytable.String(),
                SlotAssetItemGroup.Pages.String(), default);
            // The number of entries in the Pages group sets how many page images are requested
            // below.
            var paytablePagesCount = paytableDynamicAssetInfo.Values.Count;

            // The builder creates the popup for the slot-specific key, with the default paytable
            // key given as fallback, and each callback receives the popup and the loaded asset to
            // apply to it. The same nextprev image is applied to both the next and the previous
            // buttons.
            return await _uiBuilder
                .Create<PaytableWithDynamicAssetsPopup>(assetKey)
                .WithFallBackAssetKey(DynamicAssetKey.PaytableDefault.String())
                .WithImage(
                    assetType: SlotDynamicAssetType.Paytable.String(),
                    itemGroup: SlotAssetItemGroup.Background.String(),
                    itemKey: "background",
                    (p, s) => p.BackgroundControlNode.SetImageWithLinearLayout(s))
                .WithImage(
                    assetType: SlotDynamicAssetType.Paytable.String(),
                    itemGroup: SlotAssetItemGroup.BaseElements.String(),
                    itemKey: "backtogame",
                    (p, s) => p.BackToGameControlNode.SetImageWithLinearLayout(s))
                .WithImage(
                    assetType: SlotDynamicAssetType.Paytable.String(),
                    itemGroup: SlotAssetItemGroup.BaseElements.String(),
                    itemKey: "nextprev",
                    (p, s) => p.NextButtonControlNode.SetImageWithLinearLayout(s))
                .WithImage(
                    assetType: SlotDynamicAssetType.Paytable.String(),
                    itemGroup: SlotAssetItemGroup.BaseElements.String(),
                    itemKey: "nextprev",
                    (p, s) => p.PrevButtonControlNode.SetImageWithLinearLayout(s))
                .WithImages(
                    assetType: SlotDynamicAssetType.Paytable.String(),
                    itemGroup: SlotAssetItemGroup.Pages.String(),
                    itemKeyFormat: "page{0}",
                    fromPage: 1,
                    toPage: paytablePagesCount,
                    (p, imgList) =>
                    {
                        // The page count and the images handed to the popup come from the loaded
                        // list itself, not from paytablePagesCount.
                        p.InitializePaytableData(imgList.Count, imgList.Values.ToList());
                    })
                .WithSound(
                    assetType: SlotDynamicAssetType.PopupOpenSound.String(),
                    (p, s) =>p.SetOpenSoundClick(s))
                .WithSound(
                    assetType: Slots.Common.Slot.DynamicAssets.SlotDynamicAssetType.PopupCloseSound.String(),
                    (p, s) => p.SetCloseButtonClickSound(s))
                .BuildAsync(token);
        }

        /// <summary>
        /// As async void, OnStart returns to its caller before the popup closes; the end is
        /// signalled only through Complete.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                // A null Popup means building failed; nothing is shown, but completion still
                // happens below.
                if (Popup is not null)
                {
                    var stage = StageHolder.CurrentStage;
                    await Popup.StartAsync(stage.Screen, stage.StageCancellationToken);
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error($"{nameof(PaytableWithDynamicAssetsPopupController)}. Fail to show paytable with dynamic assets. ErrorMessage: {e.Message}");
            }
            // Runs after success, cancellation or a logged error, so callers waiting on the result
            // always get it.
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional because initialization may have left no popup.
            Popup?.Dispose();
        }
    }
}
