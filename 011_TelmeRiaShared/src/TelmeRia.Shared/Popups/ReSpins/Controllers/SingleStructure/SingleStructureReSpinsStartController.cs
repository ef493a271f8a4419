/*
 * Implements IReSpinsStartPopupController by handing the work to the machine's popup manager, with
 * TController choosing which popup controller the manager opens for the start data.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure
{
    // Opens the start re-spins popup with the data its provider gives, as a reels-net popup.
    public class SingleStructureReSpinsStartController<TController> : IReSpinsStartPopupController
        where TController : ControllerWithResultBase
    {
        private readonly IStartReSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public SingleStructureReSpinsStartController(IStartReSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Reading the provider here rather than in the constructor takes the spin response
            // current when the popup opens; the call is marked as an OpenPopup blocking action,
            // and the manager's task is returned as is.
            return _popupManager.OpenPopupAsync<TController, StartReSpinPopupDto, Unit>(_dataProvider.GetPopupData(),
                token, BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup);
        }
    }
}
