/*
 * Worker that asks the view-reels updater to refresh once when run. It finishes synchronously with
 * a completed task and never reads the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot315.Response;

namespace TelmeRia.Slot.Slot.Slot315.Workers
{
    internal class Slot315InitWorker : IWorker
    {
        private readonly Slot315ViewReelsUpdater _updater;
        
        public Slot315InitWorker(Slot315ViewReelsUpdater updater)
        {
            _updater = updater;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _updater.Update();
            return Task.CompletedTask;
        }
    }
}
