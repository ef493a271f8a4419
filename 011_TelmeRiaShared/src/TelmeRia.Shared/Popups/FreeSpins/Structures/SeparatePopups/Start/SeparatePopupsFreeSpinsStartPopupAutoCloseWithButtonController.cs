/*
 * Runs a free-spins start popup that closes on its own or earlier when the start button is
 * pressed. The PopupOpenedAsync override sends an Opened message and shows the popup. It then
 * waits for whichever comes first, the idle step ending or a StartButtonPressed event, before
 * hiding and closing. OnStop sends the Closed message after the base stop logic, and the separate
 * start-button hook does nothing because the press is already handled inside the open sequence.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Events;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Start
{
    public class SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController : 
        SeparatePopupsFreeSpinsTriggerPopupControllerBase<StartFreeSpinsPopup>
    {
        private readonly IEventAggregator _eventAggregator;

        public SeparatePopupsFreeSpinsStartPopupAutoCloseWithButtonController(
            IEventAggregator eventAggregator,
            ISlotUiControlFactory controlFactory,
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto) :
            base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage<StartFreeSpinsPopupEvents.Opened>();
                await Popup.ShowAsync(token);

                // WhenAny finishes as soon as either task completes, and the other task is left
                // running. FromEvent is given subscribe and unsubscribe delegates for
                // StartButtonPressed plus the token. WhenAny returns the finished task without
                // rethrowing its exception.
                await Task.WhenAny(
                    Popup.IdleAsync(token), 
                    TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e, token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException e)
            { 
            }
            finally
            {
                // Runs in finally, so the popup is closed after completion, cancellation or any
                // other exception.
                Popup.Close();
            }
        }        
        
        protected override void OnStop()
        {
            base.OnStop();
            // Sent after base.OnStop, as the counterpart of the Opened message.
            _eventAggregator.SendMessage<StartFreeSpinsPopupEvents.Closed>();
        }

        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
