using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Workers
{
    /// <summary>
    /// Plays the progression's change that the last spin brought, for as long as the current stage lives.
    /// </summary>
    public class Slot336MaasUpdateProgressionWorker : IWorker
    {
        private readonly IProgressController _progressController;
        private readonly IStageHolder _stageHolder;

        public Slot336MaasUpdateProgressionWorker(IProgressController progressController, IStageHolder stageHolder)
        {
            _progressController = progressController;
            _stageHolder = stageHolder;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _progressController.UpdateProgressAsync(_stageHolder.CurrentStage.StageCancellationToken);
        }
    }
}
