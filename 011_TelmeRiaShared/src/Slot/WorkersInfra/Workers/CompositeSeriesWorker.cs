using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.WorkersInfra.Workers
{
    /// <summary>
    /// This worker is used for some workers to be postponed when we have a more fundamental case like
    /// game and minimize fast  at the same time, so we need to wait game to work with frames before applying minimizing
    /// </summary>
    public class CompositeSeriesWorker : IWorker
    {
        private readonly System.Collections.Generic.IEnumerable<IWorker> _workers;

        public CompositeSeriesWorker(params IWorker[] workers)
        {
            this._workers = workers;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            foreach (var worker in _workers)
            {
                try
                {
                    await worker.DoWorkAsync(token);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }
    }
}
