/*
 * Holds per-reel progress items and finds one by bet value.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Progress.PerReel
{
    public class PerReelProgressByBetModel
    {
        /// <summary>
        /// Builds a new list on every read.
        /// </summary>
        public IList<double> ItemsBets => Items.Select(i => i.BetValue).ToList();
        public IList<PerReelProgressByBetItemModel> Items { get; }

        public PerReelProgressByBetModel(IList<PerReelProgressByBetItemModel> items)
        {
            Items = items;
        }
        /// <summary>
        /// Matches doubles exactly with Equals and returns the first hit, so a stored 0.3 is not
        /// found by 0.1 + 0.2; with no hit, result is null.
        /// </summary>
        public bool TryGetItem(double betValue, out PerReelProgressByBetItemModel result)
        {
            var item = Items.FirstOrDefault(i => i.BetValue.Equals(betValue));
            if (item != null)
            {
                result = item;
                return true;
            }
            
            result = null;
            return false;
        }
    }
}
