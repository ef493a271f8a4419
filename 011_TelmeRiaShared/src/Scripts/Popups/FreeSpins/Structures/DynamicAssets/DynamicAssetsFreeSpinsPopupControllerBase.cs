/*
 * Builds a free-spins popup from remotely delivered assets and shows it as a modal popup on the
 * current stage. OnInitializeAsync checks that the free-spins popup remote assets are available,
 * asks the subclass to build the popup, and then runs the resource fill hook followed by the logic
 * fill hook. OnStart shows the popup only if initialization stored one, and completes the
 * controller with Unit.Nothing in every path. Failures in either phase are caught and sent to the
 * feature-error stream and the log instead of propagating, and the Popup field is the only state
 * passed from initialization to start.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.DynamicAssets;
using TelmeRia.Shared.Slot;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API;
using Slots.Common.API.Model;
using Slots.Common.Controllers;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using XLog;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets
{
    public abstract class DynamicAssetsFreeSpinsPopupControllerBase<TPopup> : ControllerWithResultBase where TPopup : FreeSpinsDynamicAssetsPopupBase
    {
        /// <summary>
        /// Stays null when the assets are unavailable or the build throws, and OnStart uses that to
        /// skip showing anything.
        /// </summary>
        protected          TPopup                         Popup;
        private readonly   IStageHolder                   _stageHolder;
        private readonly   ICurrentSlotIdStorage          _slotIdStorage;
        private readonly   IRemoteAssetsCommander         _remoteAssetsCommander;
        private readonly   IFeaturesErrorsEventStream     _featuresErrorsEventStream;
        protected readonly IDynamicAssetsService          AssetsService;
        protected readonly IUiControlFactory              ControlFactory;


        /// <summary>
        /// The free-spins popup key string with the current slot id appended directly, so each slot
        /// gets its own asset key; it is evaluated on each read, so it reflects the slot id at
        /// build time.
        /// </summary>
        protected           string AssetKey => $"{DynamicAssetKey.FreeSpins_Popup.String()}{_slotIdStorage.CurrentSlotId}";

        private Logger Log = LogManager.Default.GetLogger(nameof(DynamicAssetsFreeSpinsPopupControllerBase<TPopup>));

        protected DynamicAssetsFreeSpinsPopupControllerBase(IStageHolder stageHolder,
                                                            IRemoteAssetsCommander remoteAssetsCommander,
                                                            IFeaturesErrorsEventStream featuresErrorsEventStream,
                                                            IUiControlFactory controlFactory,
                                                            IDynamicAssetsService assetsService,
                                                            ICurrentSlotIdStorage slotIdStorage)
        {
            _stageHolder = stageHolder;
            _remoteAssetsCommander = remoteAssetsCommander;
            _featuresErrorsEventStream = featuresErrorsEventStream;
            ControlFactory = controlFactory;
            AssetsService = assetsService;
            _slotIdStorage = slotIdStorage;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // When the assets are unavailable, an error is reported with a null exception and
                // the method returns, leaving Popup null.
                var isAvailable = await _remoteAssetsCommander.IsAvailable(RemoteAssetsType.FreeSpins_Popup);
                if (!isAvailable)
                {
                    HandleException(null, $"{nameof(DynamicAssetsFreeSpinsPopupControllerBase<TPopup>)}. Remote resources {nameof(FreeSpinsDynamicAssetsPopupBase)} is not loaded from server.");
                    return;
                }

                // If the build succeeds but customization throws, Popup is already assigned, so
                // OnStart still shows it.
                Popup = await CreateAndConfigurePopupAsync();
                await CustomizePopupAsync(Popup);
            }
            catch (Exception e)
            {
                HandleException(e, $"{nameof(DynamicAssetsFreeSpinsPopupControllerBase<TPopup>)}. Fail to build fs popup with dynamic assets. ErrorMessage: {e.Message}");
            }
        }


        /// <summary>
        /// async void, so any exception that escaped here would not reach the caller; the try/catch
        /// keeps failures inside the error reporting.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                if (Popup is not null)
                {
                    var stage = _stageHolder.CurrentStage;
                    await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
                }
            }
            catch (Exception e)
            {
                HandleException(e, $"{nameof(DynamicAssetsFreeSpinsPopupControllerBase<TPopup>)}. Fail to show fs popup with dynamic assets. ErrorMessage: {e.Message}");
            }

            // Reached after a shown popup's task finishes, after a caught failure, and when Popup
            // is null, so the controller result is always delivered.
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Subclasses build and bind the popup here; anything it throws is caught and reported by
        /// OnInitializeAsync.
        /// </summary>
        protected abstract Task<TPopup> CreateAndConfigurePopupAsync();

        protected override void OnStop() {}

        protected override void OnDispose() {}

        /// <summary>
        /// Resource content is filled before logic content, so logic hooks see a popup whose
        /// asset-driven parts are already set.
        /// </summary>
        private async Task CustomizePopupAsync(TPopup popup)
        {
            await FillAdditionalResContent(popup);
            await FillAdditionalLogicContent(popup);
        }

        /// <summary>
        /// Default does nothing; subclasses override it to push their data into the popup.
        /// </summary>
        protected virtual Task FillAdditionalLogicContent(TPopup popup)
        {
            return Task.CompletedTask;
        }

        protected virtual Task FillAdditionalResContent(TPopup popup)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// e is null for the availability failure; the logger receives only the message, while the
        /// event stream also receives the exception.
        /// </summary>
        private void HandleException(Exception e, string errorMessage)
        {
            _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.FsPopupDynamicAssets_Error, errorMessage, e);
            Log.Error(errorMessage);
        }
    }
}
