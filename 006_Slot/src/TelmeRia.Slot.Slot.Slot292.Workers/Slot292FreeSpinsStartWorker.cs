/*
 * At the start of free spins, returns the stop-to-scatter animation task, so the caller waits
 * until those animations finish.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot292.Controllers;

namespace TelmeRia.Slot.Slot.Slot292.Workers
{
    public class Slot292FreeSpinsStartWorker : IWorker
    {
        private readonly Slot292StopToScatterAnimationController _scatterAnimationController;

        public Slot292FreeSpinsStartWorker(Slot292StopToScatterAnimationController scatterAnimationController)
        {
            _scatterAnimationController = scatterAnimationController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _scatterAnimationController.GetStopToScatterAnimationsAsync(token);
        }
    }
}
