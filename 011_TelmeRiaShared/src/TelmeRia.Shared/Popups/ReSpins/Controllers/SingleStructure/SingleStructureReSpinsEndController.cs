/*
 * Implements IReSpinsEndPopupController by passing the work to the machine's popup manager, with
 * TController choosing which popup controller the manager opens.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;

namespace TelmeRia.Shared.Popups.ReSpins.Controllers.SingleStructure
{
    // Opens the end re-spins popup with the data its provider gives, as a reels-net popup.
    public class SingleStructureReSpinsEndController<TController> : IReSpinsEndPopupController
        where TController : ControllerWithResultBase
    {
        private readonly IEndReSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public SingleStructureReSpinsEndController(IEndReSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // The data is read from the provider at call time, not at construction, so it reflects
            // the spin response current when the popup opens; the manager's task is returned
            // unchanged for the caller to await.
            return _popupManager.OpenPopupAsync<TController, EndReSpinPopupDto, Unit>(_dataProvider.GetPopupData(),
                token, BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup);
        }
    }
}
