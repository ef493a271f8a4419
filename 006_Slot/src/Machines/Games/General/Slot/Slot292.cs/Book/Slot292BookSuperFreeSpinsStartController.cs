/*
 * Shows the super free spins start popup for a chosen count and mode and announces the start of
 * free spins once it closes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot292.Controllers;
using TelmeRia.Slot.Slot.Slot292.FreeSpins;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot292.Book
{
    public class Slot292BookSuperFreeSpinsStartController
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot292FreeSpinsStartDataProvider _dataProvider;

        public Slot292BookSuperFreeSpinsStartController(
            IMachineOpenPopupManager popupManager,
            IEventAggregator eventAggregator,
            Slot292FreeSpinsStartDataProvider dataProvider)
        {
            _popupManager = popupManager;
            _eventAggregator = eventAggregator;
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// The popup data comes from the free spins start data provider. The popup opens as a
        /// blocking slot-start action from the slot machine, and this call waits for it to close.
        /// Only then are PopupIsClosed and Started sent, in that order. Started carries the
        /// previous, total and current free spin counts and the mode id.
        /// </summary>
        public async Task ShowPopupAsync(int freeSpinsCount, int freeSpinModeId, CancellationToken token)
        {
            var dto = _dataProvider.GetSuperFreSpinsData(freeSpinsCount, freeSpinModeId);

            await _popupManager.OpenPopupAsync<Slot292FreeSpinsStartPopupController, Slot292StartFreeSpinsDto, Unit>(
                dto,
                token,
                BlockingActionCommandType.SlotStart,
                true,
                BlockingActionSource.SlotMachine);

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage(new Started(
                dto.PreviousFreeSpinsCount,
                dto.TotalFreeSpinsCount,
                dto.CurrentFreeSpinsCount,
                dto.FreeSpinModeId
            ));
        }
    }
}
