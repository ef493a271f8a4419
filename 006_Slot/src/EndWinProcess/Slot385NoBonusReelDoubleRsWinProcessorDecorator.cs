/*
 * Wraps the no-bonus-reel end-of-double-respins processor, running the multiplier step with a
 * factor of 1 before handing over to the wrapped processor; priority and tag compatibility come
 * from the wrapped processor.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess;
using TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Multiplier;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess
{
    internal class Slot385NoBonusReelDoubleRsWinProcessorDecorator : ISlot356EndDoubleRsWinProcessor
    {
        private readonly ISlot356EndDoubleRsWinProcessor _noBonusReelProcessor;
        private readonly Slot385DoubleRsMultiplierProcessor _multiplierWinProcessor;
        
        public int Priority => _noBonusReelProcessor.Priority;

        public Slot385NoBonusReelDoubleRsWinProcessorDecorator(
            ISlot356EndDoubleRsWinProcessor noBonusReelProcessor, Slot385DoubleRsMultiplierProcessor multiplierWinProcessor)
        {
            _noBonusReelProcessor = noBonusReelProcessor;
            _multiplierWinProcessor = multiplierWinProcessor;
        }

        public bool IsCompatible(string tag)
        {
            return _noBonusReelProcessor.IsCompatible(tag);
        }

        public async Task WinProcessAsync(string tag, CancellationToken token)
        {
            // Awaited first, so the wrapped processor starts only once the multiplier step for
            // this tag has completed; if that step throws or is cancelled, the wrapped processor
            // is not reached.
            await _multiplierWinProcessor.ProcessAsync(tag, token, 1);
            await _noBonusReelProcessor.WinProcessAsync(tag, token);
        }
    }
}
