/*
 * Worker step that resets the jackpot progression through its controller in one synchronous call.
 * It returns an already completed task and ignores the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
    public class Slot286ResetProgressionWorker : IWorker
    {
        private readonly Slot286JackpotProgressionController _jackpotProgressionController;

        public Slot286ResetProgressionWorker(Slot286JackpotProgressionController jackpotProgressionController)
        {
            _jackpotProgressionController = jackpotProgressionController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The reset runs even when the token is already cancelled.
            _jackpotProgressionController.ResetProgression();
            return Task.CompletedTask;
        }
    }
}
