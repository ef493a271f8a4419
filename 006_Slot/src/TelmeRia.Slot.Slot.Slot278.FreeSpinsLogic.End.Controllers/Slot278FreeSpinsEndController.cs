/*
 * Shows the free-spins end popup and then announces that free spins have finished. Popup data is
 * collected when ShowPopupAsync runs. The popup is opened as a blocking machine action, and once
 * it closes two messages are sent in a fixed order: PopupIsClosed, then Ended.
 */
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End.Data;
using Slots.Common;
using Slots.Common.BlockingAction;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End.Controllers
{
    public class Slot278FreeSpinsEndController : IFreeSpinEndPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot278FreeSpinsEndDataProvider _dataProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot278FreeSpinsEndController(IMachineOpenPopupManager machineOpenPopupManager,
            Slot278FreeSpinsEndDataProvider dataProvider,
            IEventAggregator eventAggregator)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _dataProvider = dataProvider;
            _eventAggregator = eventAggregator;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            // GetData reads the current response and the progress state at this moment, so the
            // popup shows the state that exists at the end of free spins.
            await _machineOpenPopupManager.OpenPopupAsync<Slot278FreeSpinsEndPopupController,
                Slot278FreeSpinsEndDto, Monosyne.Unit>(_dataProvider.GetData(), token,
                BlockingActionCommandType.FreeSpinsEndPopup, true, BlockingActionSource.Machine);

            // These run only after the awaited popup call returns. If that call throws, neither
            // message is sent, and listeners that wait for Ended will not be notified.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<Ended>();
        }
    }
}
