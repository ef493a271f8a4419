/*
 * When run, the worker has the injected fake-reels controller update its fake reels, then reports
 * completion straight away.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277UpdateFakeReelsWorker : IWorker
    {
        private readonly IFakeReelsController _fakeReelsController;

        public Slot277UpdateFakeReelsWorker(IFakeReelsController fakeReelsController)
        {
            _fakeReelsController = fakeReelsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _fakeReelsController.UpdateFakeReels();
            // The update has finished before this line, so an already completed task is returned;
            // the token is never checked.
            return Task.CompletedTask;
        }
    }
}
