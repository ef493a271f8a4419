/*
 * Runs the update form of the progressive popup. It reads the provider's popup data, shows the
 * popup, waits a configured delay and animates the puzzle to that data. It then copies the current
 * progressive progress into the previous one and resets the regular state progress. Popup events
 * stay subscribed for a second configured delay, after which the popup is closed and the
 * controller completes with Unit. Unlike the bonus form, the timer waits get no frame pulse. A
 * cancellation during any await jumps to the close and skips any progress bookkeeping that has not
 * yet run.
 */
using System;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Slot.Slot311.Config.Puzzle;
using TelmeRia.Slot.Slot.Slot311.Progressive.Progress;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    public class Slot311ProgressivePopupWithUpdateController : Slot311ProgressivePopupControllerBase
    {
        private readonly Slot311PuzzleConfig _puzzlePuzzleConfig;
        private readonly Slot311ProgressiveStatePopupDataProvider _popupDataProvider;
        private readonly Slot311RegularStateUpdateProgress _regularStateUpdateProgress;
        private readonly Slot311ProgressiveProvider _progressiveProvider;

        public Slot311ProgressivePopupWithUpdateController(
            ICurrentSlotIdStorage slotIdStorage, IStageHolder stageHolder,
            ISlotUiControlFactory slotUiControlFactory,
            Slot311PuzzleConfig puzzlePuzzleConfig,
            Slot311ProgressiveStatePopupDto popupDto,
            Slot311ProgressiveStatePopupDataProvider popupDataProvider,
            Slot311RegularStateUpdateProgress regularStateUpdateProgress,
            Slot311ProgressiveProvider progressiveProvider)
            : base(slotIdStorage, stageHolder, slotUiControlFactory, popupDto)
        {
            _puzzlePuzzleConfig = puzzlePuzzleConfig;
            _popupDataProvider = popupDataProvider;
            _regularStateUpdateProgress = regularStateUpdateProgress;
            _progressiveProvider = progressiveProvider;
        }

        protected override async void OnStart()
        {
            base.OnStart();

            try
            {
                // Returning here skips the Close and Complete calls at the end of the method.
                if (_popup == null)
                {
                    return;
                }

                IStage currentStage = _stageHolder.CurrentStage;
                var token = currentStage.StageCancellationToken;

                // The data is read once, before the popup is shown, and the same object is later
                // handed to the puzzle update.
                Slot311ProgressiveStatePopupDto popupData = _popupDataProvider.GetPopupData();

                // Not awaited, so the delay and update below run while the popup is displayed. It
                // uses the stage's token rather than StopToken.
                currentStage.Screen.ShowModalPopupV3Async(_popup, token, null);

                await GameTimer.Wait(_puzzlePuzzleConfig.PuzzleUpdateOpenPopupDelay, token:StopToken);
                await _popup.UpdatePuzzleAsync(popupData, StopToken);
                // After the update has played, the previous progress is brought level with the
                // current one.
                _progressiveProvider.Previous.currentProgress = _progressiveProvider.Current.currentProgress;
                // Runs in the same step as the copy above, so both happen only when the update was
                // not cancelled.
                _regularStateUpdateProgress.SetProgress(null);
                SubscribePopupEvents();

                await GameTimer.Wait(_puzzlePuzzleConfig.PuzzlePopupOnUpdateCloseDelay, token:
                    StopToken);

                UnsubscribePopupEvents();
            }
            catch (OperationCanceledException)
            {
                // ignored
            }

            // Reached both after normal completion and after a caught cancellation.
            _popup.Close(Unit.Nothing);
            Complete(Unit.Nothing);
        }
    }
}
