/*
 * Runs the free-spins start popup. It builds a Slot292StartFreeSpinsDto from the data provider,
 * has the popup manager open Slot292FreeSpinsStartPopupController with that DTO, and waits until
 * the popup closes. Only after that does it publish PopupIsClosed and then Started, so anything
 * listening for Started finds the popup already gone.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Slot.Slot292.FreeSpins;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot292.Controllers
{
    public class Slot292FreeSpinsStartController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot292FreeSpinsStartDataProvider _dataProvider;

        public Slot292FreeSpinsStartController(
            IMachineOpenPopupManager popupManager,
            IEventAggregator eventAggregator,
            Slot292FreeSpinsStartDataProvider dataProvider)
        {
            _popupManager = popupManager;
            _eventAggregator = eventAggregator;
            _dataProvider = dataProvider;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            var dto = _dataProvider.GetData();

            // Unlike the end controller, which passes All, this passes only AutoSpin and
            // StopByUser as the blocking command types.
            await _popupManager.OpenPopupAsync<Slot292FreeSpinsStartPopupController, Slot292StartFreeSpinsDto, Unit>(
                dto, 
                token, 
                BlockingActionCommandType.AutoSpin | BlockingActionCommandType.StopByUser,
                true,
                BlockingActionSource.Controller);

            // If the awaited open throws, neither message is sent, because both calls come after
            // the await.
            _eventAggregator.SendMessage<PopupIsClosed>();
            _eventAggregator.SendMessage(new Started(dto.PreviousFreeSpinsCount, dto.TotalFreeSpinsCount, dto.CurrentFreeSpinsCount, dto.FreeSpinModeId));
        }
    }
}
