/*
 * Runs the Slot348 free-spins start popup. It sets the popup's numerals to the current free spins
 * count from the data and shows it. It then waits for idle or the start button, whichever comes
 * first, and hides and closes it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Core.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Popups
{
    public class Slot348FreeSpinsStartPopupAutoCloseWithButtonController :
        SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot348StartFreeSpinsPopup>
    {
        private readonly StartFreeSpinsPopupDto _popupDto;

        public Slot348FreeSpinsStartPopupAutoCloseWithButtonController(ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto) :
            base(controlFactory, stageHolder, startFreeSpinDto)
        {
            // Kept so PopupOpenedAsync can read CurrentFreeSpinsCount from the same data the base
            // class receives.
            _popupDto = startFreeSpinDto;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            // A cancelled token skips the remaining awaits without an exception escaping, and the
            // finally block still closes the popup.
            try
            {
                Popup.ShowFreeSpinsNumber(_popupDto.CurrentFreeSpinsCount);
                await Popup.ShowAsync(token);

                await Task.WhenAny(Popup.IdleAsync(token),
                    TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e,
                        token));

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
        /// No-op; the start button press is awaited in PopupOpenedAsync instead.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
