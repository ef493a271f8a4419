/*
 * A worker whose whole job is to have the pot controller initialize its states. It runs
 * synchronously and returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot367.Features;

namespace TelmeRia.Slot.Slot.Slot367.Workers
{
    public class Slot367ProgressionRestoreWorker : IWorker
    {
        private Slot367PotController _potController;

        public Slot367ProgressionRestoreWorker(Slot367PotController potController)
        {
            _potController = potController;
        }
        public Task DoWorkAsync(CancellationToken token)
        {
            _potController.InitializeStates();
            return Task.CompletedTask;
        }
    }
}
