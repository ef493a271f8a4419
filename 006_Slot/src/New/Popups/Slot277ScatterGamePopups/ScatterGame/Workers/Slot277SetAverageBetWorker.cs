/*
 * Sets the average bet as one synchronous worker step. The token is not read and the returned task
 * is already complete, so the next step runs without waiting.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Workers
{
    public class Slot277SetAverageBetWorker : IWorker
    {
        private readonly IAverageBetController _averageBetController;

        public Slot277SetAverageBetWorker(IAverageBetController averageBetController)
        {
            _averageBetController = averageBetController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _averageBetController.SetAverageBet();
            return Task.CompletedTask;
        }
    }
}
