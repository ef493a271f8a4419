/*
 * Runs a free-spins re-trigger popup that closes without user input. It shows the popup, waits for
 * its idle phase to end, hides it and closes it. Unlike the end-win controllers, it sends no
 * events. The start-button override does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.ReTrigger;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger
{
    public class
        SeparatePopupsFreeSpinsReTriggerAutoClosePopupController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<
            ReTriggerFreeSpinsPopup>
    {
        public SeparatePopupsFreeSpinsReTriggerAutoClosePopupController(ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto) : base(controlFactory, stageHolder,
            startFreeSpinDto)
        {
        }

        /// <summary>
        /// Each step awaits the previous one with the same token. A cancellation is swallowed and
        /// skips the remaining steps.
        /// </summary>
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);

                // The idle phase alone decides how long the popup stays visible.
                await Popup.IdleAsync(token);

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close runs in finally, so it happens on normal completion and after a
                // cancellation.
                Popup.Close();
            }
        }

        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
