/*
 * Opens the free-spins start popup and decides which popup to show. It reads the popup data first.
 * If a condition named "IsDynamicAssetsEnabled" holds and the current slot supports the Bonus
 * dynamic asset type, it opens the dynamic-asset popup. Otherwise it opens the Slot384 selector
 * popup. Both popups get the same data and cancellation token.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.Start;
using TelmeRia.Shared.Slot;
using TelmeRia.Core.Conditions;
using Slots.Common.Slot.DynamicAssets;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot384.FreeSpins
{
    public class Slot384FreeSpinsStartSelectionController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public Slot384FreeSpinsStartSelectionController(
            IMachineOpenPopupManager machineOpenPopupManager,
            IConditionProvider conditionProvider,
            ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider,
            IStartFreeSpinsPopupDataProvider dataProvider)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _dataProvider = dataProvider;
            // The condition is looked up once by name. It is evaluated again each time a popup is
            // shown.
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }
        public async Task ShowPopupAsync(System.Threading.CancellationToken token)
        {
            try
            {
                var dto = _dataProvider.GetPopupData();
                // Because && short-circuits, the asynchronous asset-support query only runs when
                // the condition is satisfied.
                var isDynamicPreloadingCompleted = _isDynamicPreloadingCompleted.IsSatisfied() &&
                                          await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId,
                                              SlotDynamicAssetType.Bonus.String());
                // Only the popup controller type differs between the two branches. Either way the
                // method waits until the popup call completes.
                await (isDynamicPreloadingCompleted
                    ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController,
                        StartFreeSpinsPopupDto, Monosyne.Unit>(dto, token)
                    : _machineOpenPopupManager.OpenPopupAsync<Slot384SeparatePopupsFreeSpinsSelectorPopupController,
                        StartFreeSpinsPopupDto, Monosyne.Unit>(dto, token));
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
