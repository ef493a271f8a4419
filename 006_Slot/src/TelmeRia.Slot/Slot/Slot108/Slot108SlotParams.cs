/*
 * Configures slot 108's symbol params in the constructor: icon 2 is the one super symbol, the wild
 * enumerator's icon and a wild icon, alongside both burning wilds 12 and 13.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot108
{
    class Slot108SlotParams : SymbolIconsSlotParams
    {
        public Slot108SlotParams()
        {
            SuperSymbols = new List<Symbol> { new Symbol(Slot108Constants.WildIconId, Slot108Constants.WildIconId, 1) };
            WildIcons = new List<IconDescr> { new IconDescr(Slot108Constants.WildIconId, Slot108Constants.WildIconId) };
            WildIcons.AddRange(Slot108Constants.BurningWildIconIds.Select(i => new IconDescr(i, 1)));
            // Enumerable.Range(3, 7) yields seven ids, 3 through 9.
            LowIcons = Enumerable.Range(3, 7).ToList();
            WildEnumerator = new BaseWildEnumerator(Slot108Constants.WildIconId);
            FooterType = FooterType.FooterTapeAndDividers;
        }
    }
}
