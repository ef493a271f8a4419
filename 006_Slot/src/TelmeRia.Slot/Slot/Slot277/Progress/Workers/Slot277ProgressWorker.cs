using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.Progress.Workers
{
    /// <summary>Updates the slot's progress from the spin (and waits for the progress to be shown).</summary>
    public class Slot277ProgressWorker : IWorker
    {
        private readonly IProgressController _progressController;

        public Slot277ProgressWorker(IProgressController progressController)
        {
            _progressController = progressController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _progressController.UpdateProgressAsync(token);
        }
    }
}
