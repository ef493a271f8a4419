/*
 * Opens the super free spins start popup and waits for it to finish. It then announces the start
 * of free spins through the event aggregator.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins
{
    public class Show379ShowSuperFreeSpinsPopupController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineOpenPopupManager _popupManager;

        public Show379ShowSuperFreeSpinsPopupController(IEventAggregator eventAggregator, IMachineOpenPopupManager popupManager)
        {
            _eventAggregator = eventAggregator;
            _popupManager = popupManager;
        }

        /// <summary>
        /// The DTO gets a previous count of 0, and freeSpinsCount as both total and current. For
        /// example, 8 spins gives total 8 and current 8.
        /// </summary>
        public async System.Threading.Tasks.Task ShowPopupAsync(int coins, int rounds, int freeSpinsCount, int freeSpinsModeId, System.Threading.CancellationToken token)
        {
            Slot379StartFreeSpinsPopupDto startFreeSpinPopupDto = new Slot379StartFreeSpinsPopupDto(coins, rounds, 0, freeSpinsCount, freeSpinsCount, freeSpinsModeId);
            await _popupManager.OpenPopupAsync<Slot379SeparatePopupsSuperFreeSpinsStartPopupAutoCloseWithButtonController, Slot379StartFreeSpinsPopupDto, Unit>(
                startFreeSpinPopupDto, token, BlockingActionCommandType.StartPopup, true, BlockingActionSource.Machine);

            // Sent only after the popup task completes, so listeners see the start message once
            // the popup has been dealt with.
            _eventAggregator.SendMessage(new Started(0, freeSpinsCount, freeSpinsCount, freeSpinsModeId));
            _eventAggregator.SendMessageAsync(new UpdateCount(freeSpinsCount, freeSpinsCount));
        }
    }
}
