/*
 * Runs the post-spin collection sequence: scatter collect and icon flight play together, then hit
 * animations, then progression updates. A one-slot semaphore makes overlapping calls run one at a
 * time, and every await uses the current stage's cancellation token rather than the token passed
 * in. Any exception, cancellation included, ends the run quietly with the semaphore released if it
 * was taken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot408.Progression;
using Slots.Common.StagesBase;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408FlyIconsWorker : IWorker
    {
        private readonly Slot408FlyIconsController _flyIconsController;
        private readonly Slot408ScatterCollectController _scatterCollectController;
        private readonly Slot408ProgressionController _progressionController;
        private readonly ICondition _isFastSpin;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Initial and maximum count of 1, so at most one run is inside the sequence at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new (1, 1);

        public Slot408FlyIconsWorker(Slot408FlyIconsController flyIconsController, Slot408ProgressionController progressionController, 
            IStageHolder stageHolder, Slot408ScatterCollectController scatterCollectController, IConditionProvider conditionProvider)
        {
            _flyIconsController = flyIconsController;
            _progressionController = progressionController;
            _stageHolder = stageHolder;
            _scatterCollectController = scatterCollectController;
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Release happens only after a successful wait; releasing without having acquired
            // would either break the one-at-a-time rule or push the count past its maximum, which
            // throws.
            var acquired = false;
            try
            {
                await _semaphore.WaitAsync(_stageHolder.CurrentStage.StageCancellationToken);
                acquired = true;
                // A stage cancelled just as the wait completes stops here, before the cache update
                // or any animation.
                _stageHolder.CurrentStage.StageCancellationToken.ThrowIfCancellationRequested();
                _progressionController.UpdateMilestonesCache();
                // With fast spin enabled the scatter collect is skipped and only the flight is
                // awaited.
                await Task.WhenAll(_isFastSpin.IsSatisfied() ? Task.CompletedTask : _scatterCollectController.ShowScattersCollectAsync(_stageHolder.CurrentStage.StageCancellationToken) , 
                _flyIconsController.FlyAsync(_stageHolder.CurrentStage.StageCancellationToken));
                await _progressionController.ShowHitAnimationsAsync(_stageHolder.CurrentStage.StageCancellationToken);
                await _progressionController.UpdateProgressionsAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (acquired)
                    _semaphore.Release();
            }
        }
    }
}
