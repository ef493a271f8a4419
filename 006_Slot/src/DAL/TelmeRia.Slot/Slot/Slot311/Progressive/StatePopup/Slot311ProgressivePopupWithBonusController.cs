/*
 * Runs the bonus form of the progressive popup. It shows the popup, waits a configured delay,
 * plays the puzzle bonus update and then zeroes the current progressive progress. Popup events
 * stay subscribed for a second configured delay, after which the popup is closed and the
 * controller completes with Unit. If StopToken is cancelled during any await, the remaining steps
 * are skipped, but the popup is still closed and the controller completed.
 */
using System;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot311.Config.Puzzle;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    public class Slot311ProgressivePopupWithBonusController : Slot311ProgressivePopupControllerBase
    {
        private readonly IFramePulse _framePulse;
        private readonly Slot311PuzzleConfig _puzzlePuzzleConfig;
        private readonly Slot311ProgressiveProvider _progressiveProvider;

        public Slot311ProgressivePopupWithBonusController(IFramePulse framePulse,
            ICurrentSlotIdStorage slotIdStorage, IStageHolder stageHolder,
            ISlotUiControlFactory slotUiControlFactory,
            Slot311PuzzleConfig puzzlePuzzleConfig, Slot311ProgressiveStatePopupDto popupDto,
            Slot311ProgressiveProvider progressiveProvider)
            : base(slotIdStorage, stageHolder, slotUiControlFactory, popupDto)
        {
            _framePulse = framePulse;
            _puzzlePuzzleConfig = puzzlePuzzleConfig;
            _progressiveProvider = progressiveProvider;
        }

        protected override async void OnStart()
        {
            base.OnStart();

            try
            {
                // Returning here leaves the method entirely, so neither the Close nor the Complete
                // call after the try block runs.
                if (_popup == null)
                {
                    return;
                }

                IStage currentStage = _stageHolder.CurrentStage;
                var token = currentStage.StageCancellationToken;

                // The show task is not awaited, so the delays and the update below run while the
                // popup is on screen. It is given the stage's token, not StopToken.
                currentStage.Screen.ShowModalPopupV3Async(_popup, token, null);

                await GameTimer.Wait(_puzzlePuzzleConfig.PuzzleUpdateOpenPopupDelay, _framePulse, StopToken);
                await _popup.UpdatePuzzleWithBonusAsync(StopToken);
                // This runs only after the bonus update has finished. A cancellation during either
                // earlier wait leaves the current progress unchanged.
                _progressiveProvider.Current.currentProgress = 0;
                // Popup events are handled only during the close delay that follows.
                SubscribePopupEvents();

                await GameTimer.Wait(_puzzlePuzzleConfig.PuzzlePopupOnUpdateCloseDelay, _framePulse,
                    StopToken);

                UnsubscribePopupEvents();
            }
            catch (OperationCanceledException)
            {
                // ignored
            }

            _popup.Close(Unit.Nothing);
            Complete(Unit.Nothing);
        }
    }
}
