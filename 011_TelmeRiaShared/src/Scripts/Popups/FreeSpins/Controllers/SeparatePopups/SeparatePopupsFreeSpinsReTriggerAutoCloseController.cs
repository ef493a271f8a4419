/*
 * Opens the free-spins retrigger popup through the auto-close popup controller, feeding it
 * start-popup data and returning the popup manager's task to the caller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups
{
    public class SeparatePopupsFreeSpinsReTriggerAutoCloseController : IFreeSpinReTriggerPopupController
    {
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public SeparatePopupsFreeSpinsReTriggerAutoCloseController(IStartFreeSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Data is read fresh on each call, and the task is returned without awaiting. No
            // dynamic-asset check is made and no message is sent when the popup closes, unlike the
            // start and end controllers.
            return _popupManager.OpenPopupAsync<SeparatePopupsFreeSpinsReTriggerAutoClosePopupController, StartFreeSpinsPopupDto, Unit>(
                _dataProvider.GetPopupData(),
                token,
                BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup);
        }
    }
}
