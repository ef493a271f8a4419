/*
 * Opens the Slot367 auto-closing re-trigger popup through the machine popup manager, passing it
 * the start free spins data from the provider, and completes when the manager's task does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot367.FreeSpins.Retrigger
{
    public class Slot367FreeSpinsReTriggerAutoCloseController : IFreeSpinReTriggerPopupController
    {
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot367FreeSpinsReTriggerAutoCloseController(IStartFreeSpinsPopupDataProvider dataProvider,
            IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        /// <summary>
        /// GetPopupData is called on each show, so every popup uses the data the provider holds at
        /// that moment.
        /// </summary>
        public Task ShowPopupAsync(CancellationToken token) =>
            _popupManager
                .OpenPopupAsync<Slot367FreeSpinsReTriggerAutoClosePopupController, StartFreeSpinsPopupDto, Monosyne.Unit>(
                    _dataProvider.GetPopupData(), token);
    }
}
