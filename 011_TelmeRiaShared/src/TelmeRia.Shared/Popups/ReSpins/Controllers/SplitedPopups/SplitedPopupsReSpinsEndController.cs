/*
 * Implements IReSpinsEndPopupController for the split structure, where the popup controller opened
 * is always SplitedPopupsReSpinsEndPopupController rather than a type argument.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Shared.Popups.ReSpins.Structures.SplitedPopups.End;
using Monosyne;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Popups.ReSpins.Controllers.SplitedPopups
{
    // Opens the end re-spins popup of the splited structure with the data its provider gives, as a reels-net popup.
    public class SplitedPopupsReSpinsEndController : IReSpinsEndPopupController
    {
        private readonly IEndReSpinsPopupDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public SplitedPopupsReSpinsEndController(IEndReSpinsPopupDataProvider dataProvider, IMachineOpenPopupManager popupManager)
        {
            _dataProvider = dataProvider;
            _popupManager = popupManager;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            // The end data is taken from the provider on each call, so it follows the latest spin
            // response; the popup manager's task, opened as an OpenPopup blocking action, is
            // returned as is.
            return _popupManager.OpenPopupAsync<SplitedPopupsReSpinsEndPopupController, EndReSpinPopupDto, Unit>(_dataProvider.GetPopupData(),
                token, BlockingActionCommandType.OpenPopup, source: BlockingActionSource.ReelsNetPopup);
        }
    }
}
