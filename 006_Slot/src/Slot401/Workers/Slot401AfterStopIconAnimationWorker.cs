/*
 * Worker that plays the split-symbol animation after the reels stop, unless fast spin is enabled.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot401.Symbols;

namespace TelmeRia.Slot.Slot.Slot401.Workers
{
    public class Slot401AfterStopIconAnimationWorker : IWorker
    {
        readonly Slot401SpecialSymbolsAnimationController _symbolsAnimationController;
        readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot401AfterStopIconAnimationWorker(
            Slot401SpecialSymbolsAnimationController symbolsAnimationController,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _symbolsAnimationController = symbolsAnimationController;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // With fast spin on, it returns a completed task at once and the worker finishes
            // without animating. Otherwise the token is passed through to the animation.
            return _fastSpinConditionProvider.IsFastSpinEnabled() ?
                Task.CompletedTask :
                _symbolsAnimationController.AnimateSplitSymbolsAsync(token);
        }
    }
}
