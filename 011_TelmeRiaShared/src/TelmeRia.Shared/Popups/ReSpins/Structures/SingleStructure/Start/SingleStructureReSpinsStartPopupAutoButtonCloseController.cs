/*
 * Shows a start re-spins popup and closes it when its idle wait ends or when the start button is
 * pressed, whichever happens first. Opening sends an Opened message, shows the popup, waits, hides
 * it, and then closes it. Stopping runs the base stop logic first and then sends a Closed message.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SingleStructure.Start;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Events;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Start
{
    public class SingleStructureReSpinsStartPopupAutoButtonCloseController : SingleStructureReSpinsStartPopupControllerBase<StartReSpinsPopup>
    {
        private readonly IEventAggregator _eventAggregator;

        public SingleStructureReSpinsStartPopupAutoButtonCloseController( IEventAggregator eventAggregator, ISlotUiControlFactory slotUiControlFactory,
            StartReSpinPopupDto startReSpinPopupDto, IStageHolder stageHolder)
            : base(slotUiControlFactory, startReSpinPopupDto, stageHolder)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task OnPopupOpenedAsync(System.Threading.CancellationToken token)
        {
            try
            {
                // Opened is sent before the show starts, so listeners hear about the popup before
                // it becomes visible.
                _eventAggregator.SendMessage<StartReSpinsPopupEvents.Opened>();
                
                await Popup.ShowAsync(token);

                // Task.WhenAny finishes as soon as either task finishes and does not rethrow that
                // task's exception; the other task is neither awaited nor cancelled here.
                await Task.WhenAny(
                    Popup.IdleAsync(token),
                    TaskUtils.FromEvent(
                        e => Popup.StartButtonPressed += e,
                        e => Popup.StartButtonPressed -= e,
                        token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close sits in finally so the popup is closed after a normal run, a swallowed
                // cancellation, or any other exception.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            
            _eventAggregator.SendMessage<StartReSpinsPopupEvents.Closed>();
        }

        protected override Task OnStartButtonPressedAsync(System.Threading.CancellationToken token)
        {
            // Nothing to do here, because the button press already ends the WhenAny wait in
            // OnPopupOpenedAsync.
            return Task.CompletedTask;
        }
    }
}
