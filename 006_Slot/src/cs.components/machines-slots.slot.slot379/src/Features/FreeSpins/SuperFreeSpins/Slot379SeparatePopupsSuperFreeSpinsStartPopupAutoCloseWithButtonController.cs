/*
 * Controls the super free spins start popup. It fills the popup's texts from the DTO and shows it.
 * It then waits until either the popup goes idle or the start button is pressed, whichever comes
 * first, and hides it. Cancellation ends the wait quietly, and the popup is closed in every case.
 */
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Task = System.Threading.Tasks.Task;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins
{
    public class Slot379SeparatePopupsSuperFreeSpinsStartPopupAutoCloseWithButtonController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot379SuperFreeSpinsStartPopup>
    {
        private readonly Slot379StartFreeSpinsPopupDto _dto;

        public Slot379SeparatePopupsSuperFreeSpinsStartPopupAutoCloseWithButtonController(
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            Slot379StartFreeSpinsPopupDto startFreeSpinDto)
            : base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _dto = startFreeSpinDto;
        }

        protected override void InitializePopup(Slot379SuperFreeSpinsStartPopup popup)
        {
            // Texts are set before the base initialization runs.
            popup.Configure(_dto.TotalFreeSpinsCount, _dto.CoinsCount, _dto.RoundsCount);
            base.InitializePopup(popup);
        }

        protected override async Task PopupOpenedAsync(System.Threading.CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);
                // Either the idle timeout or a button press ends the wait, so the popup closes
                // itself even if the player does nothing.
                await Task.WhenAny(Popup.IdleAsync(token), TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e, token));
                await Popup.HideAsync(token);
            }
            catch (System.OperationCanceledException)
            {
            }
            finally
            {
                // Runs after a normal finish, after a cancellation and after any other exception.
                Popup.Close();
            }
        }

        /// <summary>
        /// The button press is already handled inside PopupOpenedAsync, so nothing more is done
        /// here.
        /// </summary>
        protected override Task StartButtonPressedAsync(System.Threading.CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
