/*
 * Holds a list of per-bet sticky icon items. It lists their bet values and finds an item by its
 * bet value.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.StickyIcons
{
    /// <summary>The sticky icons that stand on the reels, per bet value.</summary>
    public class StickyIconsByBetModel
    {
        public IList<double> ItemsBets => Items.Select(i => i.BetValue).ToList();
        public IList<StickyIconsByBetItemModel> Items { get; }

        public StickyIconsByBetModel(IList<StickyIconsByBetItemModel> items)
        {
            Items = items;
        }

        public bool TryGetItem(double betValue, out StickyIconsByBetItemModel result)
        {
            // Doubles are compared exactly, so 0.1 + 0.2 does not find an item bet at 0.3. When
            // bets repeat, the first item wins. No match gives null and false.
            result = Items.FirstOrDefault(i => i.BetValue.Equals(betValue));
            return result != null;
        }
    }
}
