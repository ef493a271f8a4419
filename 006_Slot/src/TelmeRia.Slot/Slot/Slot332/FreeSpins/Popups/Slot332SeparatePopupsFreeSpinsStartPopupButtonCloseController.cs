/*
 * Drives this game's free-spins start popup. During setup it writes the total wild count from the
 * current spin model into the popup. Once the popup is open, it plays the show animation for the
 * free-spin mode and waits until either the idle animation ends or the start button is pressed. It
 * then plays the hide animation and closes the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Scene.Slot;
using TelmeRia.Slot.Slot.Slot332.Scene.Slot.Popups;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins.Popups
{
    public class Slot332SeparatePopupsFreeSpinsStartPopupButtonCloseController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot332StartFreeSpinsPopup>
    {
        private readonly IResponseProvider<Slot332MaasSpinModel> _spinModelProvider;

        public Slot332SeparatePopupsFreeSpinsStartPopupButtonCloseController(IResponseProvider<Slot332MaasSpinModel> spinModelProvider,
            ISlotUiControlFactory controlFactory, IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto)
            : base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _spinModelProvider = spinModelProvider;
        }

        protected override void InitializePopup(Slot332StartFreeSpinsPopup popup)
        {
            // The base setup runs first, and the popup argument may be null, so the wild count is
            // written only when a popup exists.
            base.InitializePopup(popup);
            var wildsCount = _spinModelProvider.Current.TotalWildCount;
            popup?.SetWildCountField(wildsCount);
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowByModeIdAsync(StartFreeSpinDto.FreeSpinModeId, token);
                // Whichever finishes first lets the hide proceed; the press is awaited through the
                // StartButtonPressed event, subscribed and unsubscribed by the two lambdas given
                // to FromEvent.
                await Task.WhenAny(
                    Popup.IdleAsync(StartFreeSpinDto.FreeSpinModeId, token),
                    global::Slots.Common.Utils.TaskUtils.FromEvent(baseHandler => { Popup.StartButtonPressed += baseHandler; },
                        baseHandler => { Popup.StartButtonPressed -= baseHandler; }, token));
                await Popup.HideByModeIdAsync(StartFreeSpinDto.FreeSpinModeId, token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Closes the popup even when cancellation interrupts the show, the wait or the
                // hide.
                Popup.Close();
            }
        }

        /// <summary>
        /// Does nothing because the start button is already awaited inside PopupOpenedAsync.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
