/*
 * Worker that plays the scatter-symbol animation after the reels stop by delegating to the
 * special-symbols controller with the worker's token. Unlike the split-symbol worker, it has no
 * fast-spin check.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot401.Symbols;

namespace TelmeRia.Slot.Slot.Slot401.Workers
{
    public class Slot401AfterStopScatAnimationWorker : IWorker
    {
        readonly Slot401SpecialSymbolsAnimationController _symbolsAnimationController;

        public Slot401AfterStopScatAnimationWorker(
            Slot401SpecialSymbolsAnimationController symbolsAnimationController)
        {
            _symbolsAnimationController = symbolsAnimationController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _symbolsAnimationController.AnimateScatSymbolsAsync(token);
        }
    }
}
