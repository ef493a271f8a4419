/*
 * A recovery step that only refreshes the fake reels and returns an already-finished task. The
 * token is unused because there is nothing to wait for.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Worker
{
    public class Slot290RecoveryReSpinsWorker : IWorker
    {
        private readonly IFakeReelsController _fakeReelsController;

        public Slot290RecoveryReSpinsWorker(IFakeReelsController fakeReelsController)
        {
            _fakeReelsController = fakeReelsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _fakeReelsController.UpdateFakeReels();
            return Task.CompletedTask;
        }
    }
}
