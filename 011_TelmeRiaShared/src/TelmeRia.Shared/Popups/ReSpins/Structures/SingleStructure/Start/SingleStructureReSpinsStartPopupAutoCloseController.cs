/*
 * Shows a start re-spins popup that closes by itself after its idle wait, with no button involved.
 * Opening sends an Opened message, shows the popup, waits idle, hides it, and closes it in a
 * finally block. Show and hide use DisposeToken, but the idle wait uses the token passed in.
 * Cancelling that token during the wait jumps to the catch, so HideAsync is skipped and the popup
 * goes straight to Close.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Events;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Start
{
    public class SingleStructureReSpinsStartPopupAutoCloseController : SingleStructureReSpinsStartPopupControllerBase<StartReSpinsPopup>
    {
        private readonly IEventAggregator _eventAggregator;

        public SingleStructureReSpinsStartPopupAutoCloseController(IEventAggregator eventAggregator, ISlotUiControlFactory slotUiControlFactory,
            StartReSpinPopupDto startReSpinPopupDto, IStageHolder stageHolder)
            : base(slotUiControlFactory, startReSpinPopupDto, stageHolder)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task OnPopupOpenedAsync(System.Threading.CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage<StartReSpinsPopupEvents.Opened>();
                
                await Popup.ShowAsync(DisposeToken);
                
                // This is the only step bound to the passed token.
                await Popup.IdleAsync(token);

                await Popup.HideAsync(DisposeToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close runs whether the sequence finished, was cancelled, or threw.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            
            // Closed is sent after base.OnStop has run.
            _eventAggregator.SendMessage<StartReSpinsPopupEvents.Closed>();
        }

        protected override Task OnStartButtonPressedAsync(System.Threading.CancellationToken token)
        {
            // The start button is not used to close this popup.
            return Task.CompletedTask;
        }
    }
}
