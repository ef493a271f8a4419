/*
 * Drives a start-of-re-spins popup with modes that closes after its idle phase, or earlier if the
 * start button is pressed. OnPopupOpenedAsync publishes Opened, shows the popup for the DTO's
 * ReSpinsModeId, waits, then hides and closes it. OnStop publishes Closed after the base stop
 * logic. The start-button override does nothing because the press is already awaited inside the
 * open sequence.
 */
using System;
using System.Threading;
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

namespace TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructureWithModes.Start
{
    public class SingleStructureReSpinsStartPopupAutoButtonCloseControllerWithModes : SingleStructureReSpinsStartPopupControllerBase<StartReSpinsPopupWithModes>
    {
        private readonly IEventAggregator _eventAggregator;

        public SingleStructureReSpinsStartPopupAutoButtonCloseControllerWithModes(
            IEventAggregator eventAggregator,
            ISlotUiControlFactory slotUiControlFactory,
            StartReSpinPopupDto startReSpinPopupDto,
            IStageHolder stageHolder
            ) : base(slotUiControlFactory, startReSpinPopupDto, stageHolder)
        {
            _eventAggregator = eventAggregator;
        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage<StartReSpinsPopupEvents.Opened>();
                await Popup.ShowAsync(StartReSpinPopupDto.ReSpinsModeId, token);
                // Task.WhenAny finishes as soon as either the idle wait ends or StartButtonPressed
                // fires. It does not rethrow a fault or cancellation of the task that finished,
                // and the other task is not cancelled.
                await Task.WhenAny(Popup.IdleAsync(StartReSpinPopupDto.ReSpinsModeId, token), TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e, token));
                await Popup.HideAsync(StartReSpinPopupDto.ReSpinsModeId, token);
            }
            catch (OperationCanceledException)
            {
                // Ignored
            }
            finally
            {
                // Runs even after a swallowed cancellation, so the popup is closed however the
                // sequence ends.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            _eventAggregator.SendMessage<StartReSpinsPopupEvents.Closed>();
        }

        protected override Task OnStartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
