/*
 * Shows the free-spins start popup in its button-close form, then sends PopupIsClosed and a
 * Started message. The spin response and start-popup data are taken before any waiting. The route
 * is dynamic assets when the "IsDynamicAssetsEnabled" condition holds and FreeSpinsStart is
 * supported for the current slot id. Otherwise the built-in button-close popup controller opens.
 * Both messages are sent once the popup manager's task has completed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Start;
using TelmeRia.Shared.Slot;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Slot.DynamicAssets;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups
{
    public class SeparatePopupsFreeSpinsStartButtonCloseController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        /// <summary>
        /// Looked up once by key; the condition is re-checked at each ShowPopupAsync call.
        /// </summary>
        private readonly ICondition _isDynamicPreloadingCompleted;
        
        public SeparatePopupsFreeSpinsStartButtonCloseController(IMachineOpenPopupManager machineOpenPopupManager, 
            IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator,
            IConditionProvider conditionProvider, ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider,
            IStartFreeSpinsPopupDataProvider dataProvider)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _dataProvider = dataProvider;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            // Taken before the awaits. Started then reflects the object Current returned when the
            // popup was requested.
            var spinResponse = _responseProvider.Current;
            var dto = _dataProvider.GetPopupData();
            // With &&, the asset-support query only runs when the condition is satisfied.
            // Otherwise the button-close popup is chosen directly.
            var dynamicAssetsSupported = _isDynamicPreloadingCompleted.IsSatisfied()
                                         && await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId,
                                             SlotDynamicAssetType.FreeSpinsStart.String());
            // A single OpenPopupAsync call is made, for the ternary's chosen branch. Both branches
            // pass OpenPopup, ReelsNetPopup, the dto and the token.
            await (dynamicAssetsSupported
                ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(dto, token,
                    BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup)
                : _machineOpenPopupManager.OpenPopupAsync<SeparatePopupsFreeSpinsStartPopupButtonCloseController, StartFreeSpinsPopupDto, Unit>(dto,
                    token, BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup));
            
            // Skipped if the support query or the popup throws. On success, PopupIsClosed is sent
            // ahead of Started.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            // Previous and current free-spin counts come from dto; the total count and mode id
            // come from the spin response read before the popup.
            _eventAggregator.SendMessage(
                new Started(dto.PreviousFreeSpinsCount, spinResponse.TotalFreeSpins, dto.CurrentFreeSpinsCount,
                spinResponse.freeSpinModeId));
        }
    }
}
