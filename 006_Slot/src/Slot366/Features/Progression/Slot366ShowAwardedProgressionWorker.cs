/*
 * Worker that tells the manual progression processor to set the won chests and then returns an
 * already completed task. The cancellation token is not used.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;


namespace TelmeRia.Slot.Slot.Slot366.Features.Progression
{
    public class Slot366ShowAwardedProgressionWorker : IWorker
    {
        private readonly Slot366ManualProgressionChangeProcessor _progressChangeProcessor;
        public Slot366ShowAwardedProgressionWorker(Slot366ManualProgressionChangeProcessor progressChangeProcessor)
        {
            _progressChangeProcessor = progressChangeProcessor;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // The call is synchronous, so the chests are set by the time the worker reports
            // completion.
            _progressChangeProcessor.SetWonChests();
            return Task.CompletedTask;
        }
    }
}
