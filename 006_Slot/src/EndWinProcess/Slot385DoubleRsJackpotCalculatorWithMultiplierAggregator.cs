/*
 * Holds one double-respins jackpot calculator per tag and routes each jackpot count request to the
 * calculator for the given tag.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleReSpins.EndWinProcess
{
    internal class Slot385DoubleRsJackpotCalculatorWithMultiplierAggregator
    {
        private readonly IDictionary<string, Slot385DoubleRsJackpotCalculatorWithMultiplier> _calculatorWithMultipliers;
        public Slot385DoubleRsJackpotCalculatorWithMultiplierAggregator(params Slot385DoubleRsJackpotCalculatorWithMultiplier[] calculators)
        {
            // ToDictionary throws ArgumentException when two calculators share a tag, so each side
            // must be given a distinct tag.
            _calculatorWithMultipliers = calculators.ToDictionary(i => i.Tag, i => i);
        }

        public IDictionary<int, int> GetJackpotCountByJackpotId(int mode, string tag)
        {
            // An unknown tag makes the dictionary indexer throw KeyNotFoundException.
            return _calculatorWithMultipliers[tag].GetJackpotCountByJackpotId(mode);
        }
    }
}
