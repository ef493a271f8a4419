/*
 * Shows the free-spins start popup, then announces that the popup closed and that free spins have
 * started. The dynamic-assets popup is chosen only when the IsDynamicAssetsEnabled condition holds
 * and the supported-asset provider confirms the StartFreeSpinsPopup type for the current slot id;
 * otherwise the Slot361 auto-closing popup with a button is used. Both popups receive the same
 * data from the start-free-spins data provider.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Slot.DynamicAssets;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361.Popups
{
    public class Slot361FreeSpinsStartAutoCloseWithButtonController : IFreeSpinStartPopupController
    {      
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        /// <summary>
        /// Holds the condition registered as IsDynamicAssetsEnabled; it is looked up once here but
        /// evaluated again on every ShowPopupAsync call.
        /// </summary>
        private readonly ICondition _isDynamicPreloadingCompleted;
        
        public Slot361FreeSpinsStartAutoCloseWithButtonController(
            IMachineOpenPopupManager machineOpenPopupManager,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator, 
            IConditionProvider conditionProvider, 
            ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider,
            IStartFreeSpinsPopupDataProvider dataProvider)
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
            // The response reference is taken before any await, so the Started message uses the
            // response object that was current when the call began.
            var model = _responseProvider.Current;
            var popupDto = _dataProvider.GetPopupData();
            // The && short-circuits: when the condition is not satisfied, the asynchronous support
            // check is never called.
            var isDynamicPreloadingCompleted = _isDynamicPreloadingCompleted.IsSatisfied() &&
                                               await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId,
                                                   SlotDynamicAssetType.StartFreeSpinsPopup.String());
            
            // Both branches pass the same DTO and token; only the popup controller type differs.
            await (isDynamicPreloadingCompleted
                ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(
                        popupDto, token)
                    .WithCancellation(token)
                : _machineOpenPopupManager
                    .OpenPopupAsync<Slot361FreeSpinsStartPopupAutoCloseWithButtonController, StartFreeSpinsPopupDto, Unit>(popupDto, token)
                    .WithCancellation(token));

            // These messages go out only after the popup task completes normally; if it faults or
            // ends cancelled, the exception leaves the method and neither message is sent.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            // Started combines the previous and current free-spins counts from the popup data with
            // the total free spins and free-spin mode id from the spin response.
            _eventAggregator.SendMessage(new Started(popupDto.PreviousFreeSpinsCount, model.TotalFreeSpins,
                popupDto.CurrentFreeSpinsCount, model.freeSpinModeId));
        }
    }
}
