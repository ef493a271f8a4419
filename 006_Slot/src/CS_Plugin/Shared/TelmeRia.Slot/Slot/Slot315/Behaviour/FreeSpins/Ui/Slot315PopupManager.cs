/*
 * Opens the Slot315 free-spins and coin popups through the machine popup manager, with one public
 * method per popup kind. The start-type methods build a StartFreeSpinsPopupDto from the current
 * spin response: free spins left, total free spins, a third count and the free-spin mode id. The
 * end popup takes its data from the end-popup data provider instead. Each call hands its data, the
 * caller's token and a blocking-action type to OpenPopupAsync and returns that task, so a caller
 * awaits the popup as one blocking step.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Slots.Common.BlockingAction;
using Monosyne;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    [System.Obsolete("Dont do such components, dont use it either. For show end of fs popup use workers and TelmeRia.Shared.Popups.FreeSpins infra")]
    internal class Slot315PopupManager
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinsPopupDataProvider;

        public Slot315PopupManager(
            IMachineOpenPopupManager popupManager,
            IResponseProvider<SpinResponse> response,
            IEndFreeSpinsPopupDataProvider endFreeSpinsPopupDataProvider)
        {
            _popupManager = popupManager;
            _response = response;
            _endFreeSpinsPopupDataProvider = endFreeSpinsPopupDataProvider;
        }

        public Task ShowFreeSpinsCountPopup(CancellationToken token)
        {
            // Scatter-type minigame responses get no count popup. The completed task lets an
            // awaiting caller continue at once.
            if (_response.Current.IsScatterTypeMinigame())
            {
                return Task.CompletedTask;
            }

            // The remaining free-spin count is passed as both the first and the third DTO value,
            // here and in the start popup.
            StartFreeSpinsPopupDto startFreeSpinsPopupData = new StartFreeSpinsPopupDto(
                (int)_response.Current.FreeSpins.Count,
                (int)_response.Current.TotalFreeSpins,
                (int)_response.Current.FreeSpins.Count,
                freeSpinMode: _response.Current.freeSpinModeId);

            return _popupManager.OpenPopupAsync<Slot315FreeSpinsCountPopupController, StartFreeSpinsPopupDto, Unit>(startFreeSpinsPopupData, token, BlockingActionCommandType.ShowTriggerFreeSpinsPopup);
        }
        
        public Task ShowStartFreeSpinsPopup(CancellationToken token)
        {
            StartFreeSpinsPopupDto startFreeSpinsPopupData = new StartFreeSpinsPopupDto(
                (int)_response.Current.FreeSpins.Count,
                (int)_response.Current.TotalFreeSpins,
                (int)_response.Current.FreeSpins.Count,
                freeSpinMode: _response.Current.freeSpinModeId);

            return _popupManager.OpenPopupAsync<Slot315FreeSpinsStartPopupController, StartFreeSpinsPopupDto, Unit>(startFreeSpinsPopupData, token, BlockingActionCommandType.StartFreeSpinsPopupAnim);
        }

        public Task ShowEndFreeSpinsPopup(CancellationToken token)
        {
            // No response fields are read here; the provider alone decides what the end popup
            // contains.
            EndFreeSpinsPopupDto popupData = _endFreeSpinsPopupDataProvider.GetPopupData();

            return _popupManager.OpenPopupAsync<Slot315FreeSpinsEndPopupController, EndFreeSpinsPopupDto, Unit>(popupData, token, BlockingActionCommandType.EndFreeSpinsPopupAnim);
        }
        
        public Task ShowFreeSpinsReTriggerPopup(CancellationToken token)
        {
            // The retrigger amount is the rise in remaining spins plus one. For example, previous
            // 3 and current 12 give 12 - 3 + 1 = 10. With no previous response the lifted
            // subtraction is null, so the count falls back to 0 + 1 = 1.
            int retriggerCount = ((_response.Current.FreeSpins.Count - _response.Previous?.FreeSpins.Count) ?? 0) + 1;

            StartFreeSpinsPopupDto retriggerFreeSpinsPopupData = new StartFreeSpinsPopupDto(
                (int)_response.Current.FreeSpins.Count,
                (int)_response.Current.TotalFreeSpins,
                retriggerCount,
                freeSpinMode: _response.Current.freeSpinModeId);

            return _popupManager.OpenPopupAsync<Slot315FreeSpinsReTriggerPopupController, StartFreeSpinsPopupDto, Unit>(retriggerFreeSpinsPopupData, token, BlockingActionCommandType.ShowTriggerFreeSpinsPopup);
        }
        
        public Task ShowCoinsWinPopup(CancellationToken token)
        {
            // The coin popup shows the response's FreeSpinsAmount and is opened with the
            // Slot232ShowCoinsPopup blocking type.
            Slot315CoinsPopupDto popupData = new Slot315CoinsPopupDto(
                _response.Current.FreeSpinsAmount);

            return _popupManager.OpenPopupAsync<Slot315CoinsWinPopupController, Slot315CoinsPopupDto, Unit>(popupData, token, BlockingActionCommandType.Slot232ShowCoinsPopup);
        }
    }
}
