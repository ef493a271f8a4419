/*
 * Configures the machine: two super symbols that feed the icon enumerator, and a wild icon list
 * that also holds every key and value of the random multiplier icon mapping. It also sets a wild
 * enumerator built with 3 and the scatter minigame footer.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot180
{
    public class Slot180SlotParams : SeparatedResourceSlotParams
    {
        public Slot180SlotParams()
        {
            SuperSymbols = new List<Symbol> {new Symbol(58, 3, 1), new Symbol(40, 3, 1)};
            WildIcons = new List<IconDescr>
            {
                new IconDescr(2, 1),
                new IconDescr(4031, 1),
                new IconDescr(40, 1),
                new IconDescr(58, 1)
            };
            WildIcons.AddRange(Slot180Constants.RandomMultiplierIconIds.Keys.Select(i => new IconDescr(i, 1)));
            WildIcons.AddRange(Slot180Constants.RandomMultiplierIconIds.Values.Select(i => new IconDescr(i, 1)));
            WildEnumerator = new BaseWildEnumerator(3);
            FooterType = FooterType.ScatterMinigame;
        }

        public override IIconEnumerator CreateIconEnumerator()
        {
            // The enumerator receives the same SuperSymbols list that the constructor set.
            return new SymbolEnumerator(ReelCount, LineCount, SuperSymbols);
        }
    }
}
