/*
 * Implements IReSpinsStartPopupController for the split structure by having the popup manager open
 * SplitedPopupsReSpinsStartPopupController, a fixed type instead of a type argument.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.Start;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.ReSpins.Controllers.SplitedPopups
{
    // Opens the start re-spins popup of the splited structure with the data its provider gives, as a reels-net popup.
    public class SplitedPopupsReSpinsStartController : IReSpinsStartPopupController
    {
        private readonly IStartReSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public SplitedPopupsReSpinsStartController(IStartReSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // Each call asks the provider again, so the start data matches the spin response
            // current at that moment; the manager's task, opened as an OpenPopup blocking action,
            // goes back to the caller as is.
            return _popupManager.OpenPopupAsync<SplitedPopupsReSpinsStartPopupController, StartReSpinPopupDto, Unit>(_dataProvider.GetPopupData(),
                token, BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup);
        }
    }
}
