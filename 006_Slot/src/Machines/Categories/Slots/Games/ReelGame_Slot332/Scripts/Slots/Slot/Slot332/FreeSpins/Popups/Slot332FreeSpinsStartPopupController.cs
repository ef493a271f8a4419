/*
 * Shows the free-spins start popup and, once it closes, announces that free spins have started.
 * ShowPopupAsync reads the current spin response and the popup data first. It then picks between a
 * dynamic-asset popup and this slot's own popup with a close button, and waits for the chosen
 * popup to finish. Last, it publishes a popup-closed message and then a Started message built from
 * both the popup data and the response. Both popups get the same data, token and blocking-action
 * arguments, so only the controller type differs between the two paths.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins.Popups
{
    public class Slot332FreeSpinsStartPopupController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        /// <summary>
        /// Condition looked up under the key "IsDynamicAssetsEnabled"; it is the first gate of the
        /// dynamic-asset branch in ShowPopupAsync.
        /// </summary>
        private readonly ICondition _isDynamicPreloadingCompleted;

        public Slot332FreeSpinsStartPopupController(
            IMachineOpenPopupManager machineOpenPopupManager,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider,
            ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider,
            IStartFreeSpinsPopupDataProvider dataProvider
        )
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _dataProvider = dataProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            // The response reference is taken before any await, so the Started message below uses
            // this response even if the provider's Current is replaced while the popup is open.
            var response = _responseProvider.Current;
            var dto = _dataProvider.GetPopupData();
            // The && short-circuits: when the condition is not satisfied, the asynchronous support
            // check for the current slot is never made and the regular popup is used.
            var isDynamicAssetsEnabled =
                _isDynamicPreloadingCompleted.IsSatisfied()
                && await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(
                    _currentSlotIdStorage.CurrentSlotId,
                    SlotDynamicAssetType.FREE_SPINS_START_POPUP_BACKGROUND.String()
                );

            // Both branches yield a Task, so this single await waits on whichever popup was
            // opened; the messages below are sent only after that task completes.
            await (isDynamicAssetsEnabled
                ? _machineOpenPopupManager
                    .OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(
                        dto,
                        token,
                        BlockingActionCommandType.ENABLE_FS,
                        true,
                        BlockingActionSource.FEATURE
                    )
                : _machineOpenPopupManager
                    .OpenPopupAsync<Slot332SeparatePopupsFreeSpinsStartPopupButtonCloseController,
                        StartFreeSpinsPopupDto, Unit>(
                        dto,
                        token,
                        BlockingActionCommandType.ENABLE_FS,
                        true,
                        BlockingActionSource.FEATURE
                    )
            );

            // PopupIsClosed is sent before Started. Started takes the previous and current
            // free-spin counts from the popup data, and the total count and mode id from the
            // response.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage(new Started(
                dto.PreviousFreeSpinsCount,
                response.TotalFreeSpins, 
                dto.CurrentFreeSpinsCount,
                response.freeSpinModeId)
            );
        }
    }
}
