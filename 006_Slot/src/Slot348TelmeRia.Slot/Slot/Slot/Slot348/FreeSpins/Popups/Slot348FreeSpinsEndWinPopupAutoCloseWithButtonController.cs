/*
 * Runs the Slot348 free-spins end popup. It writes the total free spins from the current spin
 * response into the popup and shows it. It then waits for the popup to go idle or for its close
 * button, whichever comes first, and hides and closes it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;

using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Core.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups
{
    public class Slot348FreeSpinsEndWinPopupAutoCloseWithButtonController :
        SeparatePopupsFreeSpinsEndPopupControllerBase<Slot348EndFreeSpinsPopup>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot348FreeSpinsEndWinPopupAutoCloseWithButtonController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            EndFreeSpinsPopupDto freeSpinDto,
            IResponseProvider<SpinResponse> responseProvider)
            : base(slotUiControlFactory, stageHolder, freeSpinDto)
        {
            _responseProvider = responseProvider;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            // Cancellation at any await is swallowed, and the finally block closes the popup in
            // every case. A cancelled token skips the remaining steps but the popup is still
            // closed.
            try
            {
                Popup.SetFreeSpinsCount(_responseProvider.Current.TotalFreeSpins);
                await Popup.ShowAsync(token);

                await Task.WhenAny(Popup.IdleAsync(token),
                    TaskUtils.FromEvent(e => Popup.CloseButtonPressed += e, e => Popup.CloseButtonPressed -= e, token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                Popup.Close();
            }
        }

        /// <summary>
        /// Does nothing; the close button press is awaited directly in PopupOpenedAsync.
        /// </summary>
        protected override Task CloseButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
