/*
 * Shows the popup that ends free spins and then announces that it closed. ShowPopupAsync takes the
 * popup data from the data provider and picks either a dynamic-asset popup or the Slot348 popup
 * controller. It awaits whichever one opens, then sends PopupIsClosed followed by Ended through
 * the event aggregator. The same data object is passed to either controller.
 */
using System;

using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.End;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Ext;

using Slots.Common;
using Slots.Common.Slot.DynamicAssets;

using TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups
{
    public class Slot348FreeSpinsEndWinAutoCloseWithButtonController : IFreeSpinEndWinPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public Slot348FreeSpinsEndWinAutoCloseWithButtonController(IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider,
            IMachineOpenPopupManager machineOpenPopupManager, IConditionProvider conditionProvider,
            IEventAggregator eventAggregator, ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;

            // Holds the "IsDynamicAssetsEnabled" condition, read once here and evaluated on each
            // ShowPopupAsync call.
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            var dto = _endFreeSpinsPopupDataProvider.GetPopupData();

            // The && short-circuits, so the asynchronous support query for the current slot and
            // the FreeSpinsEnd asset type runs only when the condition is satisfied. Both must
            // hold for the dynamic-asset popup to be chosen.
            var isDynamicAssetsSupported = _isDynamicPreloadingCompleted.IsSatisfied() &&
                                           await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(
                                               _currentSlotIdStorage.CurrentSlotId,
                                               SlotDynamicAssetType.FreeSpinsEnd.String());

            await (isDynamicAssetsSupported
                ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController,
                    EndFreeSpinsPopupDto, Monosyne.Unit>(dto, token)
                : _machineOpenPopupManager.OpenPopupAsync<Slot348FreeSpinsEndWinPopupAutoCloseWithButtonController,
                    EndFreeSpinsPopupDto, Monosyne.Unit>(dto, token));

            // These messages follow the awaited popup, so listeners hear of the close only after
            // it has finished. If the awaited open call throws, neither message is sent.
            _eventAggregator.SendMessage<TelmeRia.Shared.Slot.Events.SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<Ended>();
        }
    }
}
