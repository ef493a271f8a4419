/*
 * Shows the Slot321 jackpot popup for one win and reports completion to its caller. On start it
 * creates the popup with the current stage's cancellation token, sets the label state and amount
 * from the DTO, then shows it modally and waits. Cancellation is swallowed. Whatever the outcome,
 * the popup is closed, the controller completes with Unit, and only then is the popup disposed.
 * Initialization, stop and dispose hooks do nothing.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot.Popups
{
    public class Slot321JackpotPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot321JackpotPopupDto _popupDto;

        public Slot321JackpotPopupController(
            ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder,
            Slot321JackpotPopupDto popupDto)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _popupDto = popupDto;
        }

        protected override Task OnInitializeAsync() => Task.CompletedTask;

        // ReSharper disable once AsyncVoidMethod
        protected override async void OnStart()
        {
            base.OnStart();
            Slot321JackpotPopup popup = null;
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot321JackpotPopup>(token);

                // If no popup was created, the return still passes through finally, so Complete
                // runs.
                if (popup == null)
                {
                    return;
                }
                
                popup.SetState(GetState(_popupDto.JackpotId));
                popup.SetWinAmount(_popupDto.WinAmount);
                await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(popup, token);
            }
            catch (OperationCanceledException)
            {
                
            }
            finally
            {
                // Close comes before Complete, and Dispose comes after it, so the popup is off
                // screen before completion is reported.
                popup?.Close();
                Complete(Monosyne.Unit.Nothing);
                popup?.Dispose();
            }
        }

        private string GetState(int popupDtoJackpotId)
        {
            // Maps jackpot id 0 to 3 onto the label states; for example, id 2 gives major_txt. An
            // id outside 0 to 3 throws on the array index.
            return new[]{"mini_txt", "minor_txt", "major_txt","mega_txt"}[popupDtoJackpotId];
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
