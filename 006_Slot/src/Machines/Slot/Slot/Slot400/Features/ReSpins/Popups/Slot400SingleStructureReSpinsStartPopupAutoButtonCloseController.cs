/*
 * Runs a start-re-spins popup that closes without needing a press. When opened it publishes the
 * Opened event and plays the mode-specific show. It then waits for whichever comes first, the idle
 * animation ending or the start button being pressed, and plays the hide. The popup is closed on
 * every exit path, and stopping the controller publishes the Closed event. The base start-button
 * hook is left empty, because the press is observed directly through the popup's event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups.Dtos;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using TelmeRia.Shared.Popups.ReSpins.Events;


namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups
{
    public class Slot400SingleStructureReSpinsStartPopupAutoButtonCloseController :
        SingleStructureReSpinsStartPopupControllerBase<Slot400StartReSpinsPopupWithModes>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot400StartReSpinsPopupDto _dto;

        public Slot400SingleStructureReSpinsStartPopupAutoButtonCloseController(IEventAggregator eventAggregator,
            ISlotUiControlFactory slotUiControlFactory,
            Slot400StartReSpinsPopupDto startReSpinPopupDto, IStageHolder stageHolder) : base(slotUiControlFactory,
            startReSpinPopupDto, stageHolder)
        {
            _eventAggregator = eventAggregator;
            _dto = startReSpinPopupDto;
        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                _eventAggregator.SendMessage<StartReSpinsPopupEvents.Opened>();

                await Popup.ShowAsync(_dto.ReSpinsModeId, _dto.IsFreeSpins, token);

                // Whichever task finishes first ends the wait. For example, if the idle animation
                // finishes before any press, the popup moves straight to hide.
                await Task.WhenAny(Popup.IdleAsync(_dto.ReSpinsModeId, _dto.IsFreeSpins, token),
                    TaskUtils.FromEvent(e => Popup.StartButtonPressed += e, e => Popup.StartButtonPressed -= e, token));

                await Popup.HideAsync(_dto.ReSpinsModeId, _dto.IsFreeSpins, token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Runs after success and after a cancellation that was absorbed, so the popup
                // never stays open.
                Popup.Close();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Sent after the base stop logic, so listeners get Closed only once stopping is done.
            _eventAggregator.SendMessage<StartReSpinsPopupEvents.Closed>();
        }

        protected override Task OnStartButtonPressedAsync(CancellationToken token)
        {
            // Completes immediately, because the button press is handled by the event race in
            // OnPopupOpenedAsync.
            return Task.CompletedTask;
        }
    }
}
