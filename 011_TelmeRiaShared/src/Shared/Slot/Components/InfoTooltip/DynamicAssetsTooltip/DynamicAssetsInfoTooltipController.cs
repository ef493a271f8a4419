/*
 * Controller that builds an info tooltip from remote dynamic assets, shows it in a scene holder on
 * start, and clears the holder on stop. Initialization first checks that the remote assets are
 * available, then asks the templated content factory for an InfoTooltip control keyed by the
 * current slot id and lets subclasses fill it. Any unavailability or failure is reported to the
 * feature error stream and the log and leaves no tooltip; in that case start shows nothing and
 * hide completes at once.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets.Templates;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.Model;
using Slots.Common.Controllers;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssetsTooltip
{
    public class DynamicAssetsInfoTooltipController : ControllerWithResultBase
    {
        private readonly ICurrentSlotIdStorage _slotIdStorage;
        private readonly IRemoteAssetsCommander _remoteAssetsCommander;
        private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;
        private readonly Slots.Common.DynamicAssets.Templates.IDynamicAssetsTemplatedContentFactoryFacade _templatedContentFactory;
        private readonly DynamicAssetsInfoTooltipHolder _holder;

        private DynamicAssetsInfoTooltipUiControlBase _tooltip;

        /// <summary>
        /// Built from the tooltip asset-key prefix followed by the current slot id, so each slot
        /// resolves its own tooltip assets.
        /// </summary>
        protected string AssetKey
            => $"{DynamicAssetKey.SlotInfoTooltip.String()}{_slotIdStorage.CurrentSlotId}";

        private XLog.Logger Log = XLog.LogManager.Default.GetLogger("DynamicAssetsInfoTooltipController");

        public DynamicAssetsInfoTooltipController(DynamicAssetsInfoTooltipHolder holder,
            ICurrentSlotIdStorage slotIdStorage,
            IRemoteAssetsCommander remoteAssetsCommander,
            IFeaturesErrorsEventStream featuresErrorsEventStream,
            Slots.Common.DynamicAssets.Templates.IDynamicAssetsTemplatedContentFactoryFacade templatedContentFactory)
        {
            _holder = holder;
            _slotIdStorage = slotIdStorage;
            _remoteAssetsCommander = remoteAssetsCommander;
            _featuresErrorsEventStream = featuresErrorsEventStream;
            _templatedContentFactory = templatedContentFactory;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var isRemoteAssetsLoaded = await _remoteAssetsCommander.IsAvailable(RemoteAssetsType.DynamicTooltipPopupController);

                if (!isRemoteAssetsLoaded)
                {
                    // There is no exception at this point, so null is passed and the tooltip stays
                    // null.
                    HandleException(null, "DynamicAssetsInfoTooltipController. Remote resources DynamicTooltipPopupController is not loaded from server.");
                    return;
                }

                // Assigned only if building succeeds; an exception while building skips the
                // assignment.
                _tooltip = await CreateAndConfigureTooltipAsync();
            }
            catch (Exception e)
            {
                // Errors are reported rather than rethrown, so initialization itself does not
                // fail.
                HandleException(e, $"DynamicAssetsInfoTooltipController. Fail to build info tooltip popup with dynamic assets. ErrorMessage: {e.Message}");
            }
        }

        protected override void OnStart()
        {
            if (_tooltip != null)
            {
                _holder.Add(_tooltip);
                // The show task is not awaited, and DisposeToken cancels it when the controller is
                // disposed.
                _tooltip.ShowTooltipAsync(DisposeToken);
            }
        }

        public Task HideAsync()
        {
            // Without a tooltip, this returns an already completed task.
            return _tooltip?.HideTooltipAsync(DisposeToken) ?? Task.CompletedTask;
        }

        protected override void OnStop()
        {
            // Disposes every child in the holder, including the shown tooltip, before completing
            // with Unit.Nothing.
            _holder.RemoveAll();
            Complete(Unit.Nothing);
        }

        protected async Task<DynamicAssetsInfoTooltipUiControlBase> CreateAndConfigureTooltipAsync()
        {
            // The content id InfoTooltip matches the ContentId reported by both the default and
            // the average-bet template factories.
            var tooltip = await _templatedContentFactory.CreateAsync<DynamicAssetsInfoTooltipUiControlBase>(AssetKey, "InfoTooltip", DisposeToken);
            await CustomizePopupAsync(tooltip);
            return tooltip;
        }

        private async Task CustomizePopupAsync(DynamicAssetsInfoTooltipUiControlBase uiControl)
        {
            // Resource content is filled before logic content.
            await FillAdditionalResContent(uiControl);
            await FillAdditionalLogicContent(uiControl);
        }


        /// <summary>
        /// Extension point for subclasses; the base adds nothing.
        /// </summary>
        protected virtual Task FillAdditionalLogicContent(DynamicAssetsInfoTooltipUiControlBase uiControl)
        {
            return Task.CompletedTask;
        }

        protected virtual Task FillAdditionalResContent(DynamicAssetsInfoTooltipUiControlBase uiControl)
        {
            return Task.CompletedTask;
        }

        private void HandleException(Exception e, string errorMessage)
        {
            // Each failure goes both to the feature error stream, tagged as a dynamic-assets
            // tooltip error, and to the error log.
            _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.CanNotShowTooltipDynamicAssets, errorMessage, e);
            Monosyne.Dev.Log.Error(errorMessage);
        }

        protected override void OnDispose()
        {
            _tooltip?.Dispose();
        }
    }
}
