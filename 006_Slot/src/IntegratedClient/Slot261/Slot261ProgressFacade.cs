/*
 * Coordinates this game's two progress controllers and serialises async work on the spin progress
 * controller behind a one-slot semaphore. SetCurrentBetStateAsync and UpdateStateAsync each wait
 * on the semaphore with the current stage's cancellation token, run one operation, swallow
 * cancellation, and release only if they got in. SetEnabled toggles both controllers together.
 * UpdateSpinProgressData refreshes the spin progress model synchronously and does not use the
 * semaphore.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot261.Progress;
using TelmeRia.Slot.Slot.Slot261.SpinProgress;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot261
{
    public class Slot261ProgressFacade
    {
        private readonly Slot261ProgressController _progressController;
        private readonly ISlot261SpinProgressController _spinProgressController;

        private readonly GameFeatureManager _betManager;
        private readonly IStageHolder _stageHolder;
        private readonly ISpinStopFooter _footer;

        /// <summary>
        /// Initial count 1 means at most one bet-state or update call runs at a time, and a second
        /// caller waits.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);

        public Slot261ProgressFacade(Slot261ProgressController progressController, ISlot261SpinProgressController spinProgressController,
                                     GameFeatureManager betManager, IStageHolder stageHolder, ISpinStopFooter footer)
        {
            _progressController = progressController;
            _spinProgressController = spinProgressController;
            _betManager = betManager;
            _stageHolder = stageHolder;
            _footer = footer;
        }

        public async Task SetCurrentBetStateAsync()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;

            // The footer goes busy before the wait, so it stays busy for the whole time the bet
            // state is being applied.
            _footer.ToBusySpin();
            var acquired = false;
            try
            {
                await _semaphore.WaitAsync(token);
                acquired = true;
                await _spinProgressController.SetBetStateAsync(_betManager.FeatureValue, _stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            { }
            finally
            {
                // Release only when WaitAsync succeeded. Releasing after a cancelled wait would
                // raise the count above one and let two operations overlap.
                if (acquired)
                {
                    _semaphore.Release();
                }
            }

            // The footer goes back to idle only when the stage was not cancelled. On cancellation
            // it is left busy.
            if (!token.IsCancellationRequested)
            {
                _footer.ToIdleSpin();
            }
        }

        /// <summary>
        /// Uses the same locking pattern as SetCurrentBetStateAsync but does not touch the footer.
        /// The token is read once and used for both the wait and the update.
        /// </summary>
        public async Task UpdateStateAsync()
        {
            var acquired = false;
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                await _semaphore.WaitAsync(token);
                acquired = true;
                await _spinProgressController.UpdateStateAsync(token);
            }
            catch (OperationCanceledException)
            { }
            finally
            {
                if (acquired)
                {
                    _semaphore.Release();
                }
            }
        }

        /// <summary>
        /// This method does not take the semaphore, so it can run while an async update is in
        /// progress.
        /// </summary>
        public void SetEnabled(bool value)
        {
            _progressController.SetEnabled(value);
            _spinProgressController.SetEnabled(value);
        }

        public void UpdateSpinProgressData()
        {
            _spinProgressController.UpdateModel();
        }
    }
}
