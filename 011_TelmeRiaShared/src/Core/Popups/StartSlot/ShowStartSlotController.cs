/*
 * Chooses which start-slot popup controller to open and opens it through the popup manager.
 * ShowPopupAsync first reads the condition named "IsDynamicAssetsEnabled". Only if that condition
 * is satisfied does it ask, asynchronously, whether the current slot supports the
 * StartButtonTemplate dynamic asset type. When both checks pass it opens
 * StartSlotPopupWithDynamicAssetsController; in every other case it opens
 * ShowStartSlotPopupController.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.StartSlot.DynamicAssets;
using TelmeRia.Shared.Slot;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Slot.DynamicAssets;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class ShowStartSlotController : IStartSlotPopupController
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly ICondition _isDynamicPreloadingCompleted;

        public ShowStartSlotController(
            IMachineOpenPopupManager popupManager,
            IConditionProvider conditionProvider,
            ICurrentSlotIdStorage currentSlotIdStorage,
            ISlotSupportedDynamicAssetTypesProvider slotSupportedDynamicAssetTypesProvider)
        {
            _popupManager = popupManager;
            _currentSlotIdStorage = currentSlotIdStorage;
            _slotSupportedDynamicAssetTypesProvider = slotSupportedDynamicAssetTypesProvider;
            _isDynamicPreloadingCompleted = conditionProvider.GetCondition<ICondition>("IsDynamicAssetsEnabled");
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            // The local starts as the condition result and is then narrowed by the slot check, so
            // a false condition skips the asset lookup entirely.
            var isDynamicPreloadingEnabled = _isDynamicPreloadingCompleted.IsSatisfied();
            if (isDynamicPreloadingEnabled)
            {
                isDynamicPreloadingEnabled = await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId, SlotDynamicAssetType.StartButtonTemplate.String());
            }
            
            // Both branches pass Unit parameters and the TriggerCurtainAction command type and
            // keep the other defaults, so the popup is queued as a unique System action. The await
            // lasts until that action has run and produced its result.
            await (isDynamicPreloadingEnabled ?
                _popupManager.OpenPopupAsync<StartSlotPopupWithDynamicAssetsController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.TriggerCurtainAction)
                : _popupManager.OpenPopupAsync<ShowStartSlotPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.TriggerCurtainAction));
        }
    }
}
