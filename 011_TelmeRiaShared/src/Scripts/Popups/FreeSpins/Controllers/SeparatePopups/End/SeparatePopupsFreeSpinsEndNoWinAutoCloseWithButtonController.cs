/*
 * Shows the end-of-free-spins no-win popup in its auto-close-with-button form, then announces the
 * close and the end of free spins. The data comes from the end-popup data provider. A
 * dynamic-asset controller is chosen only when the "IsDynamicAssetsEnabled" condition holds and
 * the FreeSpinsEndNoWin asset is supported for the current slot id. Otherwise the built-in
 * controller that closes on its own or by button is opened. Both messages go out after the popup
 * manager's task has finished.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.DynamicAssets.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndNoWin;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups.End
{
    public class SeparatePopupsFreeSpinsEndNoWinAutoCloseWithButtonController : IFreeSpinEndNoWinPopupController
    {
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        /// <summary>
        /// Condition object looked up once at construction; its IsSatisfied result is re-read on
        /// each call rather than cached.
        /// </summary>
        private readonly ICondition _isDynamicPreloadingCompleted;

        public SeparatePopupsFreeSpinsEndNoWinAutoCloseWithButtonController(
            IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider,
            IMachineOpenPopupManager machineOpenPopupManager,
            IConditionProvider conditionProvider, IEventAggregator eventAggregator,
            ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
            _eventAggregator = eventAggregator;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            var dto = _endFreeSpinsPopupDataProvider.GetPopupData();
            // Because of &&, the asynchronous support query runs only when the condition is
            // satisfied; a false condition sends the flow straight to the built-in popup.
            var dynamicAssetsSupported = _isDynamicPreloadingCompleted.IsSatisfied()
                                         && await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId,
                                             SlotDynamicAssetType.FreeSpinsEndNoWin.String());
            // Only one OpenPopupAsync call is made, whichever the ternary selects. Both use
            // FreeSpinsEnd as the blocking command type and ReelsNetPopup as the source, with the
            // same dto and token.
            await (dynamicAssetsSupported
                ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(dto, token,
                    BlockingActionCommandType.FreeSpinsEnd, source: BlockingActionSource.ReelsNetPopup)
                : _machineOpenPopupManager.OpenPopupAsync<SeparatePopupsFreeSpinsEndNoWinPopupAutoCloseWithButtonController, EndFreeSpinsPopupDto, Unit>(
                    dto, token, BlockingActionCommandType.FreeSpinsEnd, source: BlockingActionSource.ReelsNetPopup));

            // Reached only if the awaited support check and popup complete without throwing.
            // PopupIsClosed is sent first, then Ended.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<Ended>();
        }
    }
}
