/*
 * Shows the free-spins start popup and then announces the start. The popup data is built once, and
 * the popup is opened as a blocking machine action. After it closes, PopupIsClosed is sent,
 * followed by a Started message that carries the same counts and mode.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.Start.Data;
using Slots.Common;
using Slots.Common.BlockingAction;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.Start.Controllers
{
    public class Slot278FreeSpinsStartController : IFreeSpinStartPopupController
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot278FreeSpinsStartDataProvider _dataProvider;

        public Slot278FreeSpinsStartController(IMachineOpenPopupManager popupManager,
            IEventAggregator eventAggregator,
            Slot278FreeSpinsStartDataProvider dataProvider)
        {
            _popupManager = popupManager;
            _eventAggregator = eventAggregator;
            _dataProvider = dataProvider;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            // Taken once so that the popup and the Started message report the same numbers.
            var dto = _dataProvider.GetData();
            await _popupManager.OpenPopupAsync<Slot278FreeSpinsStartPopupController,
                Slot278StartFreeSpinsDto, Monosyne.Unit>(dto, token, BlockingActionCommandType.FreeSpinsStartPopup,
                true, BlockingActionSource.Machine);

            // Sent only after the popup call returns, and PopupIsClosed always comes before
            // Started.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage(new Started(dto.PreviousFreeSpinsCount, dto.TotalFreeSpinsCount,
                dto.CurrentFreeSpinsCount, dto.FreeSpinModeId));
        }
    }
}
