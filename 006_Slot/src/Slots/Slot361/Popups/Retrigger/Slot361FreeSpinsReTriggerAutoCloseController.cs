/*
 * Opens the Slot361 retrigger popup through the machine popup manager, passing it the
 * start-free-spins data, and returns the task of that popup.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Popups.Retrigger
{
    public class Slot361FreeSpinsReTriggerAutoCloseController : IFreeSpinReTriggerPopupController
    {
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot361FreeSpinsReTriggerAutoCloseController(
            IStartFreeSpinsPopupDataProvider dataProvider,
            IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }
        
        /// <summary>
        /// The popup data is read on every call, so each popup reflects the provider's state when
        /// it opens, not when this controller was built.
        /// </summary>
        public Task ShowPopupAsync(CancellationToken token)
        {
            return _popupManager.OpenPopupAsync<Slot361FreeSpinsReTriggerAutoClosePopupController, StartFreeSpinsPopupDto, Unit>(
                    _dataProvider.GetPopupData(), token)
                .WithCancellation(token);
        }
    }
}
