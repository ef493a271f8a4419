/*
 * Starts a progress update tied to the current stage's cancellation token rather than the token
 * passed to DoWorkAsync. The update is started on every call; only the result differs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot371.Progress
{
    public class Slot371MaasUpdateProgressionWorker : IWorker
    {
        private readonly IProgressController _progressController;
        private readonly FastSpinDataProvider _spinDataProvider;
        private readonly IStageHolder _stageHolder;

        public Slot371MaasUpdateProgressionWorker(IProgressController progressController,
            FastSpinDataProvider spinDataProvider,
            IStageHolder stageHolder)
        {
            _progressController = progressController;
            _spinDataProvider = spinDataProvider;
            _stageHolder = stageHolder;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var task = _progressController.UpdateProgressAsync(_stageHolder.CurrentStage.StageCancellationToken);

            // Without fast spin, the caller awaits the update. With fast spin enabled, a completed
            // task is returned, so the worker finishes at once while the update keeps running.
            if (!_spinDataProvider.IsFastSpinFeatureEnabled)
            {
                return task;
            }

            return Task.CompletedTask;
        }
    }
}
