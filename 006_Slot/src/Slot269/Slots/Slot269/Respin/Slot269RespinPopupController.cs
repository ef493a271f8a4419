/*
 * Shows the respin start and finish popups using values from the current spin response.
 */
using System.Threading.Tasks;

using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Slot.Slot253.Respin;

namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public class Slot269RespinPopupController : ISlot269RespinPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly SlotStagePopupController _popupController;

        public Slot269RespinPopupController(
            IResponseProvider<SpinResponse> responseProvider,
            SlotStagePopupController popupController)
        {
            _responseProvider = responseProvider;
            _popupController = popupController;
        }

        public Task ShowStartPopupAsync(System.Threading.CancellationToken token)
        {
            // The count is read now rather than inside the lambda, so the popup gets the value
            // from the moment of the call.
            var respinCount = _responseProvider.Current.ReSpinCount;

            // The respin count is passed for both Init arguments.
            return _popupController.ShowNewPopupV3Async<StartReSpinPopup>(popup => popup.Init(respinCount, respinCount), token);
        }

        public Task ShowFinishPopupAsync(System.Threading.CancellationToken token)
        {
            // The finish popup is told free spins are running when TotalFreeSpins is above 0.
            var isFreeOnSpins = _responseProvider.Current.TotalFreeSpins > 0;
            var winAmount = _responseProvider.Current.WinAmount;

            return _popupController.ShowNewPopupV3Async<Slot253EndReSpinsPopup>(popup => { popup.Init(winAmount, isFreeOnSpins); }, token);
        }
    }
}
