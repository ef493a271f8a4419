/*
 * Runs the retrigger popup through its show, idle and hide phases in order, using the current
 * free-spins count, with no button involved, and closes the popup however the sequence ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361.Popups.Retrigger
{
    public class Slot361FreeSpinsReTriggerAutoClosePopupController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot361RetriggerFreeSpinsPopup>
    {
        /// <summary>
        /// The base receives the first DTO; this class reads the count only from this second one.
        /// </summary>
        private readonly StartFreeSpinsPopupDto _popupDto;

        public Slot361FreeSpinsReTriggerAutoClosePopupController(
            ISlotUiControlFactory controlFactory, 
            IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto,
            StartFreeSpinsPopupDto popupDto) 
            : base(controlFactory, stageHolder, startFreeSpinDto)
        {
            _popupDto = popupDto;
        }

        /// <summary>
        /// Cancellation at any phase is swallowed and the remaining phases are skipped, while the
        /// finally block still closes the popup; any other exception propagates after Close runs.
        /// </summary>
        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                var count = _popupDto.CurrentFreeSpinsCount;
                await Popup.ShowAsync(count, token);
                await Popup.IdleAsync(count, token);
                await Popup.HideAsync(count, token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                Popup.Close();
            }
        }     
        
        /// <summary>
        /// The popup's lifetime is set entirely by PopupOpenedAsync, so this override has nothing
        /// to do.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        } 
    }
}
