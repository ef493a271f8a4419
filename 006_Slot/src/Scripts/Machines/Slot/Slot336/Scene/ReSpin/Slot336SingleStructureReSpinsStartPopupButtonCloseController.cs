/*
 * Controls the popup shown when re-spins start. It writes the re-spin count into the popup, plays
 * a show animation chosen by the re-spin mode id once the popup is open, and plays the matching
 * hide animation when the start button is pressed. Cancellation during either animation is
 * swallowed so the flow carries on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using JetBrains.Annotations;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Popups
{
    [UsedImplicitly]
    public class Slot336SingleStructureReSpinsStartPopupButtonCloseController : SingleStructureReSpinsStartPopupControllerBase<Slot336StartReSpinsPopup>
    {
        private readonly StartReSpinPopupDto _dto;

        public Slot336SingleStructureReSpinsStartPopupButtonCloseController(ISlotUiControlFactory slotUiControlFactory,
            StartReSpinPopupDto startReSpinPopupDto, IStageHolder stageHolder) : base(slotUiControlFactory, startReSpinPopupDto,
            stageHolder)
        {
            _dto = startReSpinPopupDto;
        }

        protected override void InitializePopup(Slot336StartReSpinsPopup popup)
        {
            base.InitializePopup(popup);

            popup.SetSpins(_dto.CurrentReSpinsCount);
        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                // This awaits with DisposeToken rather than the token argument.
                await Popup.ShowByModeIdAsync(_dto.ReSpinsModeId, DisposeToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async Task OnStartButtonPressedAsync(CancellationToken token)
        {
            try
            {
                await Popup.HideByModeIdAsync(_dto.ReSpinsModeId, DisposeToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close is called whether the hide animation finished, was cancelled or threw.
                Popup.Close();
            }
        }
    }
}
