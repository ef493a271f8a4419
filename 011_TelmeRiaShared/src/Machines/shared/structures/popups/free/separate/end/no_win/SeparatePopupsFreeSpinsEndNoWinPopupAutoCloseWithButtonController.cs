/*
 * Ends free spins with a no-win popup that closes by itself but can be cut short. When it opens,
 * the controller sends Opened, shows the popup, then waits for either the idle phase to end or the
 * close button to be pressed, whichever comes first, before hiding and closing it. Stopping the
 * controller sends Closed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.EndNoWin;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Shared.Popups.FreeSpins.Events;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.EndNoWin
{
    public class SeparatePopupsFreeSpinsEndNoWinPopupAutoCloseWithButtonController : SeparatePopupsFreeSpinsEndPopupControllerBase<NoWinEndFreeSpinsPopup>
    {
        private readonly IEventAggregator _eventAggregator;
        
        public SeparatePopupsFreeSpinsEndNoWinPopupAutoCloseWithButtonController(
            IEventAggregator eventAggregator,
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            EndFreeSpinsPopupDto endFreeSpinDto
        ) : base(controlFactory, stageHolder, endFreeSpinDto)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage<EndFreeSpinsPopupEvents.Opened>();
                await Popup.ShowAsync(token);
                // TaskUtils.FromEvent turns one CloseButtonPressed raise into a task, using the
                // add and remove lambdas. WhenAny finishes with the first of the two and does not
                // rethrow a cancelled or faulted task, so hide runs next either way.
                await Task.WhenAny(Popup.IdleAsync(token), TaskUtils.FromEvent(e => Popup.CloseButtonPressed += e, e => Popup.CloseButtonPressed -= e, token));
                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Closing in finally means a cancelled show or hide still closes the popup.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Sent after the empty base OnStop.
            _eventAggregator.SendMessage<EndFreeSpinsPopupEvents.Closed>();
        }

        protected override Task CloseButtonPressedAsync(CancellationToken token)
        {
            // Does nothing here because the press is already awaited inside PopupOpenedAsync. Work
            // added here would run alongside the hide step.
            return Task.CompletedTask;
        }
    }
}
