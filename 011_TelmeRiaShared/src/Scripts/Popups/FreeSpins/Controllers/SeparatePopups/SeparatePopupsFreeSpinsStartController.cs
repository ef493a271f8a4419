/*
 * Opens a free-spins start popup whose controller type is fixed by the generic parameter
 * TController. One class thus serves any popup controller derived from ControllerWithResultBase.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Popups.FreeSpins.Controllers.SeparatePopups
{
    public class SeparatePopupsFreeSpinsStartController<TController> : IFreeSpinStartPopupController 
        where TController : ControllerWithResultBase
    {
        private readonly IStartFreeSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;
        
        public SeparatePopupsFreeSpinsStartController(IStartFreeSpinsPopupDataProvider dataProvider, 
            IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Reads fresh data on each call and returns the manager's task directly. It makes no
            // dynamic-asset check and sends no PopupIsClosed or Started message, unlike the other
            // start controllers.
            return _popupManager.OpenPopupAsync<TController, StartFreeSpinsPopupDto, Unit>(_dataProvider.GetPopupData(),
                token, BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup);
        }
    }
}
