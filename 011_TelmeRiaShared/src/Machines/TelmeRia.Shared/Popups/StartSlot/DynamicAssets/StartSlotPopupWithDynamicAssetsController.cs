/*
 * Drives the dynamic-asset start-slot popup. Initialization checks that the remote assets for it
 * are available, then asks the templated content facade to build a popup for the current slot's
 * asset key. Start shows the popup modally on the current stage and then completes. Any failure
 * during initialization is reported to the feature-error stream and the log and leaves Popup null,
 * in which case start completes at once without showing anything. Dispose releases the popup.
 */
using System;
using System.Threading.Tasks;
using XLog;
using TelmeRia.Shared.Slot;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.Model;
using Slots.Common.Controllers;
using Slots.Common.DynamicAssets.Builder;
using Slots.Common.DynamicAssets.Templates;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Scene;
using Slots.Common.Slot.DynamicAssets;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets
{
    public class StartSlotPopupWithDynamicAssetsController : ControllerWithResultBase
    {
        private readonly IStageHolder _stageHolder;
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly IRemoteAssetsCommander _remoteAssetsCommander;
        private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;
        private readonly IDynamicAssetsTemplatedContentFactoryFacade _contentFactoryFacade;
        
        protected readonly DynamicAssetsUiControlBuilderFactory UiBuilder;
        
        protected BaseDynamicAssetsSlotStartPopup Popup;

        /// <summary>
        /// The key is the background prefix followed by the current slot id, for example the prefix
        /// plus "42" for slot 42, so each slot gets its own asset.
        /// </summary>
        protected string AssetKey => DynamicAssetKey.StartSlotPopupBackground.String() + _slotIdStorage.CurrentSlotId;

        public StartSlotPopupWithDynamicAssetsController(
            DynamicAssetsUiControlBuilderFactory uiBuilder, 
            ICurrentSlotIdStorage slotIdStorage,
            IRemoteAssetsCommander remoteAssetsCommander, 
            IFeaturesErrorsEventStream featuresErrorsEventStream, 
            IDynamicAssetsTemplatedContentFactoryFacade contentFactoryFacade,
            IStageHolder stageHolder)
        {
            UiBuilder = uiBuilder;
            _slotIdStorage = slotIdStorage;
            _remoteAssetsCommander = remoteAssetsCommander;
            _featuresErrorsEventStream = featuresErrorsEventStream;
            _contentFactoryFacade = contentFactoryFacade;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var isLoaded = await _remoteAssetsCommander.IsAvailable(
                    RemoteAssetsType.JB_StartSlotPopupWithDynamicAssetsController,
                    RemoteAssetsSilentMode.Off);

                // No exception exists here, so the error is reported with a null exception and
                // initialization returns with Popup unset.
                if (!isLoaded)
                {
                    var errorMessage = "StartSlotPopupWithDynamicAssetsController. Remote resources " +
                                       "StartSlotPopupWithDynamicAssetsController is not loaded from server.";
                    HandleException(null, errorMessage);
                    
                    return;
                }

                Popup = await CreatePopupAsync();
            }
            catch (Exception e)
            {
                // Catches both asset-check and build failures, including cancellation through the
                // dispose token, so they are logged instead of escaping initialization.
                HandleException(e, $"StartSlotPopupWithDynamicAssetsController. Fail to build fs popup " +
                                   $"with dynamic assets. ErrorMessage: {e.Message}");
            }
        }

        protected override async void OnStart()
        {
            // Completion waits for the modal popup to close, either by its button or by its
            // animation, depending on which template built it.
            if (Popup != null)
            {
                var stage = _stageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async<Unit>(Popup, stage.StageCancellationToken);
            }
            
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected Task<BaseDynamicAssetsSlotStartPopup> CreatePopupAsync()
        {
            // The "StartSlot" content id matches the ContentId of both start-slot factories. The
            // build is canceled through the controller's dispose token, not the stage token.
            return _contentFactoryFacade.CreateAsync<BaseDynamicAssetsSlotStartPopup>(AssetKey, "StartSlot", 
                                                                                      DisposeToken);
        }
        
        private void HandleException(Exception e, string errorMessage)
        {
            // Sends the same message to both the feature-error stream and the general log.
            _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.StartSlotPopupWithDynamicAssets, errorMessage, e);
            Log.Error(errorMessage);
        }

        protected override void OnDispose()
        {
            Popup?.Dispose();
        }
    }
}
