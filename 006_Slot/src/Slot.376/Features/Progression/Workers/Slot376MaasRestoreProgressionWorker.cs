using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Workers
{
    /// <summary>
    /// Sets the progression to the state the responses give, without its animations (at start, from init to idle).
    /// </summary>
    public class Slot376MaasRestoreProgressionWorker : IWorker
    {
        private readonly IProgressController _progressController;

        public Slot376MaasRestoreProgressionWorker(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _progressController.UpdateProgress();
            return Task.CompletedTask;
        }
    }
}
