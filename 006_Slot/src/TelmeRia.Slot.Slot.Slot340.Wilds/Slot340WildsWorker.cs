/*
 * Runs the wilds and cash icon animation as a worker step. A cancellation that happens once the
 * animation has started is swallowed, so the worker ends normally. A token already cancelled on
 * entry still throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot340.Wilds
{
    internal class Slot340WildsWorker : IWorker
    {
        private readonly Slot340WildsController _wildsController;

        public Slot340WildsWorker(Slot340WildsController wildsController)
        {
            _wildsController = wildsController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            try
            {
                await _wildsController.PlayWildsAnimationAsync(token);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
