using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Workers
{
    /// <summary>
    /// The won progression chests play their win, beside the scatter's win lines (as 366's).
    /// </summary>
    public class Slot376ProgressionWinWithWinLinesWorker : IWorker
    {
        private readonly Slot376ManualProgressionChangeProcessor _progressionChangeProcessor;

        public Slot376ProgressionWinWithWinLinesWorker(Slot376ManualProgressionChangeProcessor progressionChangeProcessor)
        {
            _progressionChangeProcessor = progressionChangeProcessor;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _progressionChangeProcessor.AnimateWonChests(token);
        }
    }
}
