/*
 * Shows the free-spins start popup and then announces that free spins have started. The current
 * response and the popup data are read first. Two checks then decide which popup controller opens:
 * a condition, and an asynchronous test of whether this slot supports the free-spins popup as a
 * dynamic asset. After the popup task finishes, a popup-closed message is sent, followed by a
 * Started message built from the popup data and the response.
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
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.Slot.DynamicAssets;

namespace TelmeRia.Slot.Slot.Slot367.FreeSpins.StartFreeSpins
{
    public class Slot367FreeSpinsStartAutoCloseWithButtonController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICurrentSlotIdStorage _currentSlotIdStorage;
        private readonly ISlotSupportedDynamicAssetTypesProvider _slotSupportedDynamicAssetTypesProvider;
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        /// <summary>
        /// Resolved from the condition named "IsDynamicAssetsEnabled". Its result only decides
        /// whether the per-slot asset check runs at all.
        /// </summary>
        private readonly ICondition _isDynamicPreloadingCompleted;

        public Slot367FreeSpinsStartAutoCloseWithButtonController(IMachineOpenPopupManager machineOpenPopupManager,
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
            // Read before any await. The Started message at the end therefore uses this response,
            // even if the provider's Current is replaced while the popup is open.
            SpinResponse response = _responseProvider.Current;
            StartFreeSpinsPopupDto dto = _dataProvider.GetPopupData();

            bool isDynamicPreloadingEnabled = _isDynamicPreloadingCompleted.IsSatisfied();

            // The asynchronous support check runs only when the condition holds, so a false
            // condition skips the call entirely. Both checks must pass for the dynamic popup to
            // open.
            if (isDynamicPreloadingEnabled)
            {
                isDynamicPreloadingEnabled =
                    await _slotSupportedDynamicAssetTypesProvider.IsAssetSupportedAsync(_currentSlotIdStorage.CurrentSlotId,
                        SlotDynamicAssetType.FreeSpinsPopup.String());
            }

            // The two branches differ only in the popup controller type. The dto, the token,
            // BreakWithoutCompletion, the true flag and the blocking source are passed identically
            // to both.
            await (isDynamicPreloadingEnabled
                ? _machineOpenPopupManager.OpenPopupAsync<DynamicAssetsFreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(dto,
                    token,
                    BlockingActionCommandType.BreakWithoutCompletion,
                    true,
                    BlockingActionSource.FreeSpinsStartAutoCloseWithButtonController)
                : _machineOpenPopupManager.OpenPopupAsync<Slot367SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController, StartFreeSpinsPopupDto, Unit>(dto,
                    token,
                    BlockingActionCommandType.BreakWithoutCompletion,
                    true,
                    BlockingActionSource.FreeSpinsStartAutoCloseWithButtonController));

            // Both messages are sent only after the awaited popup completes. If that await throws,
            // neither message is sent.
            _eventAggregator.SendMessage<PopupIsClosed>();
            // The counts come from the dto, while the total and the mode id come from the response
            // captured at the start.
            _eventAggregator.SendMessage(new Started(dto.PreviousFreeSpinsCount, response.TotalFreeSpins, dto.CurrentFreeSpinsCount, response.freeSpinModeId));
        }
    }
}
