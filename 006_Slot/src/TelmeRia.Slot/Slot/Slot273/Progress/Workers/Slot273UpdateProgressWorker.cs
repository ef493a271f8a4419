using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot273.Progress.Workers
{
    /// <summary>
    /// The worker the modules run in the FreeSpinRecovery state: the accumulators' progress is read again from the
    /// recovered answer (IProgressController), so they show what was collected before the game was left.
    /// </summary>
    public class Slot273UpdateProgressWorker : IWorker
    {
        private readonly IProgressController _progressController;

        public Slot273UpdateProgressWorker(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _progressController.UpdateProgressAsync(token);
        }
    }
}
