/*
 * Opens the re-spin start, end and full-board popups through the stage popup controller. Each
 * method reads the value it needs from the current spin response when it is called, then returns
 * the popup task, which can be cancelled with the token.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.PopupsComponents;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    public class Slot326ReSpinPopupController : ISlot326ReSpinPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly SlotStagePopupController _popupController;

        public Slot326ReSpinPopupController(IResponseProvider<SpinResponse> responseProvider,
            SlotStagePopupController popupController)
        {
            _responseProvider = responseProvider;
            _popupController = popupController;
        }

        public Task ShowStartPopupAsync(CancellationToken token)
        {
            // The count is copied to a local before the popup is created, so Init gets the value
            // as it was at call time. The same count is passed as both arguments.
            int spinsCount = _responseProvider.Current.ReSpinCount;
            return _popupController.ShowNewPopupV3Async<StartReSpinPopup>(p => p.Init(spinsCount, spinsCount), token);
        }

        public Task ShowEndPopupAsync(CancellationToken token)
        {
            // The end popup shows the current CollapsingWinAmount as the win.
            long winAmount = _responseProvider.Current.CollapsingWinAmount;
            return _popupController.ShowNewPopupV3Async<Slot326EndReSpinPopup>(p => p.Init(winAmount), token);
        }

        public Task ShowFullBoardPopupAsync(string state, CancellationToken token)
        {
            int count = _responseProvider.Current.ReSpinCount;
            // Passes the current ReSpinCount and the caller's page state into
            // Slot326ReSpinFullBoardPopup.Init.
            return _popupController.ShowNewPopupV3Async<Slot326ReSpinFullBoardPopup>(p => p.Init(count, state), token);
        }
    }
}
