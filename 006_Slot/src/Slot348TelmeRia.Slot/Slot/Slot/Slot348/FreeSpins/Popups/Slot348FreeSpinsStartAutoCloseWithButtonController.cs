/*
 * Shows the popup that starts free spins and then announces that they started. ShowPopupAsync
 * reads the current spin response and the popup data. It picks a dynamic-asset popup when the
 * "IsDynamicAssetsEnabled" condition holds and the current slot supports the FreeSpinsStart asset
 * type; otherwise it uses the Slot348 start popup. After awaiting the popup it sends PopupIsClosed
 * and a Started message built from both the data and the response.
 */
using System;

using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Ext;

using Slots.Common;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups
{
    public class Slot348FreeSpinsStartAutoCloseWithButtonController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;

        private readonly ICondition _isDynamicPreloadingCompleted;

        public Slot348FreeSpinsStartAutoCloseWithButtonController(IMachineOpenPopupManager machineOpenPopupManager,
            TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> responseProvider, IEventAggregator eventAggregator,
            IConditionProvider conditionProvider, ICurrentSlotIdStorage currentSlotIdStorage,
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
            // The response is read before any await, so the Started message uses the response
            // object that was current when the call began, even if the provider's Current changes
            // while the popup is open.
            var response = _responseProvider.Current;
            var dto = _dataProvider.GetPopupData();

            // The && short-circuits, so the support query runs only when the condition is
            // satisfied.
            var isDynamicAssetsSupported = _isDynamicPreloadingCompleted.IsSatisfied() &&
                                           await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(
                                               _currentSlotIdStorage.CurrentSlotId,
                                               SlotDynamicAssetType.FreeSpinsStart.String());

            await (isDynamicAssetsSupported
                ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController,
                    StartFreeSpinsPopupDto, Monosyne.Unit>(dto, token)
                : _machineOpenPopupManager.OpenPopupAsync<Slot348FreeSpinsStartPopupAutoCloseWithButtonController,
                    StartFreeSpinsPopupDto, Monosyne.Unit>(dto,
                    token));

            _eventAggregator.SendMessage<TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsClosed>();
            // Started takes the previous and current counts from the popup data, and the total and
            // mode id from the response. For example, with 5 previous and 10 current spins, the
            // data supplies those two counts while the total is read from the response. If the
            // awaited popup throws, neither message is sent.
            _eventAggregator.SendMessage(new TelmeRia.Core.EventArgs.FreeSpins.Started(dto.PreviousFreeSpinsCount,
                response.TotalFreeSpins, dto.CurrentFreeSpinsCount, response.freeSpinModeId));
        }
    }
}
