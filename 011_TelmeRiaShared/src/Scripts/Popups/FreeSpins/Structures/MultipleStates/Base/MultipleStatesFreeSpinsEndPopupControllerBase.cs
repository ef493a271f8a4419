/*
 * Creates an end-of-free-spins popup through the slot UI control factory, fills it with the total
 * spin count and win amount, shows it modally on the current stage and completes the controller
 * once that show finishes. Initialization uses the stage cancellation token and ignores
 * cancellation, in which case Popup stays null and nothing is shown. The popup is disposed
 * together with the controller.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.MultipleStates.Base
{
    [Obsolete("Dont use in new machines, its only for backward compatibility to old structure. Use SeparatePopups structure instead")]
    public class MultipleStatesFreeSpinsEndPopupControllerBase<TPopup> : ControllerWithResultBase
        where TPopup : EndFreeSpinsPopup
    {
        protected readonly ISlotUiControlFactory  SlotUiControlFactory;
        protected readonly IStageHolder           StageHolder;
        protected readonly EndFreeSpinsPopupDto   FreeSpinDto;
        protected          TPopup                 Popup;

        public MultipleStatesFreeSpinsEndPopupControllerBase(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder          stageHolder,
            EndFreeSpinsPopupDto  freeSpinDto)
        {
            SlotUiControlFactory = slotUiControlFactory;
            StageHolder          = stageHolder;
            FreeSpinDto          = freeSpinDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The token is taken from the stage current at initialization; only
                // OperationCanceledException is swallowed, and any other exception from creation
                // or customization propagates.
                var token = StageHolder.CurrentStage.StageCancellationToken;
                Popup = await SlotUiControlFactory.CreateAndInitializeAsync<TPopup>(token);
                CustomizePopup(Popup);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how the popup is filled; a win amount must be strictly
        /// positive to show the win state, otherwise the lose state is shown.
        /// </summary>
        protected virtual void CustomizePopup(TPopup popup)
        {
            popup.SetFreeSpinCount(FreeSpinDto.TotalFreeSpinsCount);
            popup.SetWinAmount(FreeSpinDto.FreeSpinsWinAmount);

            if (FreeSpinDto.FreeSpinsWinAmount > 0)
            {
                popup.ShowWinState();
            }
            else
            {
                popup.ShowLoseState();
            }
        }

        protected override async void OnStart()
        {
            // Popup is null when initialization was cancelled.
            if (Popup is null)
                return;

            var stage = StageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);

            // Reached only after the modal show task finishes.
            Complete(Monosyne.Unit.Nothing);
        }

        protected override void OnStop()
        {
            // ignored
        }

        protected override void OnDispose()
        {
            // Null-conditional because the popup may never have been created.
            Popup?.Dispose();
        }
    }
}
