/*
 * Runs an end-of-free-spins win popup that closes by itself. When opened, it sends the Opened
 * event, then plays the show animation, waits out the idle phase, hides the popup and closes it.
 * The Closed event is sent from OnStop after the base stop logic, not from the popup sequence. The
 * close-button override does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.EndWin;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Events;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndWin
{
    public class SeparatePopupsFreeSpinsEndWinPopupAutoCloseController
        : SeparatePopupsFreeSpinsEndPopupControllerBase<WinEndFreeSpinsPopup>
    {
        private readonly IEventAggregator _eventAggregator;

        public SeparatePopupsFreeSpinsEndWinPopupAutoCloseController(IEventAggregator eventAggregator,
            ISlotUiControlFactory controlFactory, IStageHolder stageHolder,
            EndFreeSpinsPopupDto endFreeSpinDto) : base(controlFactory, stageHolder, endFreeSpinDto)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Show, idle and hide run strictly in order and share one token. A cancellation at any
        /// step skips the remaining steps, and the exception is swallowed.
        /// </summary>
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                // This is sent before showing starts, so listeners get Opened even if the show is
                // cancelled.
                _eventAggregator.SendMessage<EndFreeSpinsPopupEvents.Opened>();

                await Popup.ShowAsync(token);

                // The popup stays visible until its idle phase completes. This wait is what makes
                // closing automatic.
                await Popup.IdleAsync(token);

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close is in finally, so it runs after a normal finish, after a swallowed
                // cancellation, and before any other exception propagates.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Closed goes out only after base.OnStop has finished.
            _eventAggregator.SendMessage<EndFreeSpinsPopupEvents.Closed>();
        }

        protected override Task CloseButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
