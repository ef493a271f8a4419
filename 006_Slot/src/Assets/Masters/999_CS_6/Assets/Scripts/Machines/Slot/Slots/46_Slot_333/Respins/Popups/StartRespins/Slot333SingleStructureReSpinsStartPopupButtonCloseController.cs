/*
 * Start-respins popup controller built on the shared single-structure base class. It writes the
 * DTO's spin count and multiplier into the popup, plays the show animation when the popup opens,
 * and on the start button plays the hide animation and closes the popup. The base class decides
 * when these hooks run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.StartRespins
{
    public class Slot333SingleStructureReSpinsStartPopupButtonCloseController : 
        SingleStructureReSpinsStartPopupControllerBase<Slot333StartReSpinsPopup>
    {
        private readonly Slot333StartRespinsPopupDto _dto;

        public Slot333SingleStructureReSpinsStartPopupButtonCloseController(ISlotUiControlFactory slotUiControlFactory, 
            Slot333StartRespinsPopupDto startReSpinPopupDto, IStageHolder stageHolder) : 
            base(slotUiControlFactory, startReSpinPopupDto, stageHolder)
        {
            _dto = startReSpinPopupDto;
        }

        protected override void InitializePopup(Slot333StartReSpinsPopup popup)
        {
            base.InitializePopup(popup);
            // The base initialization runs first, then the spin count and multiplier are set from
            // the DTO kept in the constructor.
            popup.SetSpins(_dto.CurrentReSpinsCount);
            popup.SetMultiplier(_dto.Multiplier);
        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                // A cancelled show animation is swallowed, so the open hook does not fault.
                await Popup.ShowAsync(DisposeToken);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }
        
        protected override async Task OnStartButtonPressedAsync(CancellationToken token)
        {
            try
            {
                // Hiding is bounded by DisposeToken, not by the hook's token.
                await Popup.HideAsync(DisposeToken);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Close sits in finally, so the popup closes even when the hide animation is
                // cancelled.
                Popup.Close();
            }
        }
    }
}
