/*
 * Shows the free spins end popup and then announces the end of free spins. ShowPopupAsync takes
 * the popup data from the data provider and awaits the popup through the machine popup manager.
 * After the popup returns it sends a popup-closed message and then an Ended message.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins
{
    public class Slot277FreeSpinsEndController : IFreeSpinEndPopupController
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEndFreeSpinsPopupDataProvider _endFreeSpinDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        public Slot277FreeSpinsEndController(IEventAggregator eventAggregator,
            IEndFreeSpinsPopupDataProvider endFreeSpinDataProvider,
            IMachineOpenPopupManager machineOpenPopupManager)
        {
            _eventAggregator = eventAggregator;
            _endFreeSpinDataProvider = endFreeSpinDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            var dto = _endFreeSpinDataProvider.GetPopupData();

            // The popup is opened as a blocking action from the FreeSpins source, combining the
            // WaitForBonus and WaitForUiAction flags.
            await _machineOpenPopupManager.OpenPopupAsync<Slot277FreeSpinsEndPopupController,
                EndFreeSpinsPopupDto, Unit>(dto, token,
                BlockingActionCommandType.WaitForBonus | BlockingActionCommandType.WaitForUiAction, true,
                BlockingActionSource.FreeSpins);

            // Both messages are sent only after the awaited popup call completes, PopupIsClosed
            // first. If that call throws, neither message is sent.
            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            _eventAggregator.SendMessage<Ended>();
        }
    }
}
