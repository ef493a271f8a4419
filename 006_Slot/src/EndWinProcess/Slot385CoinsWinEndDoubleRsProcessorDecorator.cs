/*
 * Wraps another end-of-double-respins win processor so that the multiplier step runs with a factor
 * of 1 before the wrapped processor's own coin win handling; priority and tag compatibility are
 * passed straight through to the wrapped processor.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Multiplier;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess
{
    internal class Slot385CoinsWinEndDoubleRsProcessorDecorator : ISlot356EndDoubleRsWinProcessor
    {
        private readonly ISlot356EndDoubleRsWinProcessor _coinWinProcessor;
        private readonly Slot385DoubleRsMultiplierProcessor _multiplierProcessor;

        public Slot385CoinsWinEndDoubleRsProcessorDecorator(ISlot356EndDoubleRsWinProcessor coinWinProcessor, Slot385DoubleRsMultiplierProcessor multiplierProcessor)
        {
            _coinWinProcessor = coinWinProcessor;
            _multiplierProcessor = multiplierProcessor;
        }

        public int Priority => _coinWinProcessor.Priority;

        public bool IsCompatible(string tag)
        {
            return _coinWinProcessor.IsCompatible(tag);
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // Awaited in sequence, so the multiplier step with factor 1 has completed before the
            // wrapped processor begins its coin win handling.
            await _multiplierProcessor.ProcessAsync(tag, token, 1);
            await _coinWinProcessor.WinProcessAsync(tag, token);
        }
    }
}
