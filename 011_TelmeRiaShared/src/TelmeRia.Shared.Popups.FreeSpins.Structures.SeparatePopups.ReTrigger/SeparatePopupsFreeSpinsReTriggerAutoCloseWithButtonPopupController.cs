/*
 * Runs a free-spins re-trigger popup that closes when its idle phase ends or when
 * StartButtonPressed fires, whichever comes first. It shows the popup, waits on that race, then
 * hides and closes. No events are sent. The StartButtonPressedAsync override does nothing, because
 * the button is handled inside the race.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.ReTrigger;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.ReTrigger
{
    public class SeparatePopupsFreeSpinsReTriggerAutoCloseWithButtonPopupController
        : SeparatePopupsFreeSpinsTriggerPopupControllerBase<ReTriggerFreeSpinsPopup>
    {
        public SeparatePopupsFreeSpinsReTriggerAutoCloseWithButtonPopupController(ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto) : base(controlFactory, stageHolder,
            startFreeSpinDto)
        {
        }

        /// <summary>
        /// Cancellation at any step is swallowed, and the finally block still closes the popup.
        /// </summary>
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);

                // A start-button press ends the idle wait early. Only WhenAny's task is awaited,
                // so a fault or cancellation in the winning task is not rethrown here.
                await Task.WhenAny(
                    Popup.IdleAsync(token),
                    TaskUtils.FromEvent(
                        e => Popup.StartButtonPressed += e,
                        e => Popup.StartButtonPressed -= e,
                        token
                    )
                );

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close runs in finally, so it happens after both a normal finish and a swallowed
                // cancellation.
                Popup.Close();
            }
        }

        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            // The start button is already handled by the race in PopupOpenedAsync.
            return Task.CompletedTask;
        }
    }
}
