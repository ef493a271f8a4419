/*
 * Worker step that swaps the reels' icons to their drawable indexes through the view reels
 * controller and finishes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.Response
{
    internal class Slot321StartGameIconReplacerWorker : IWorker
    {
        private readonly Slot321ViewReelsController _viewReelsController;

        public Slot321StartGameIconReplacerWorker(Slot321ViewReelsController viewReelsController)
        {
            _viewReelsController = viewReelsController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // No await and no token check; once invoked, the replacement always runs and a
            // completed task is returned.
            _viewReelsController.ReplaceWithDrawableIndex();
            
            return Task.CompletedTask;
        }
    }
}
