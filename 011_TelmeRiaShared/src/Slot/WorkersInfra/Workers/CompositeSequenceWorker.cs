/*
 * Runs child workers one after another with a shared token, awaiting each before the next starts.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    public class CompositeSequenceWorker : IWorker
    {
        private readonly System.Collections.Generic.IEnumerable<IWorker> _workers;

        public CompositeSequenceWorker(params IWorker[] workers)
        {
            this._workers = workers;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            foreach (var worker in _workers)
            {
                // The token is checked between workers, so cancellation stops the chain even if a
                // child ignores it. A child that fails also ends the sequence.
                token.ThrowIfCancellationRequested();
                await worker.DoWorkAsync(token);
            }
        }
    }
}
