/*
 * Runs the progressive popup sequence. The modal is shown without awaiting it, and the close
 * button's look is set by whether the player asked for the popup. Jackpots first play a random
 * character animation. A top jackpot win then plays its win animation; otherwise a popup the
 * player did not request animates the progressive state update. A popup the player requested waits
 * for the close button. Complete is called last in every case.
 */
namespace TelmeRia.Slot.Slot.Slot362.Progress
{
    using System;
    using Monosyne;
    using TelmeRia.Slot.Slot.Slot309.Progress;
    using Slots.Common.Machines.Resources;
    using Slots.Common.StagesBase;

    internal class Slot362ProgressivePopupController : Slot309ProgressivePopupController
    {
        public Slot362ProgressivePopupController(IStageHolder stageHolder, 
            ISlotUiControlFactory factory,
            Slot309ProgressiveDto progressiveDto) : base(stageHolder, factory, progressiveDto)
        {
        }

        protected override async void OnStart()
        {
            // Not awaited, so the animations below run while the popup is on screen.
            _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup, _linkedToken);
            
            _popup.SetCloseButtonAppearance(_progressiveDto.IsUserRequest);
            
            try
            {
                if (_progressiveDto.IsJackpot)
                {
                    await RunRandomCharacterAnimationAsync(_linkedToken);
                }

                // A top jackpot win plays its own animation in place of the state update; a popup
                // the player asked for shows no update at all.
                if (_progressiveDto.IsTopJackpotWin)
                {
                    await ShowWinTopJackpotAnimationAsync(_linkedToken);
                }
                else if (!_progressiveDto.IsUserRequest)
                {
                    await UpdateProgressiveStateAsync(_progressiveDto.WinItemId, _progressiveDto.StateName, _linkedToken);
                }

                if (_progressiveDto.IsUserRequest)
                {
                    await _popup.WaitCloseButtonPress(_linkedToken);
                }
            }
            catch (OperationCanceledException)
            {
            }

            // Reached after a normal finish and after cancellation alike, because the catch above
            // swallows the cancellation.
            Complete(Unit.Nothing);
        }
    }
}
