/*
 * Holds progress items and looks one up by bet value.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Progress
{
    public class ProgressByBetModel
    {
        /// <summary>
        /// Builds a new list on each access.
        /// </summary>
        public IList<double> ItemsBets => Items.Select(i => i.BetValue).ToList();
        public IList<ProgressByBetItemModel> Items { get; }

        public ProgressByBetModel(IList<ProgressByBetItemModel> items)
        {
            Items = items;
        }
        /// <summary>
        /// Compares doubles exactly with Equals and returns the first match; with no match, result
        /// is null and it returns false.
        /// </summary>
        public bool TryGetItem(double betValue, out ProgressByBetItemModel result)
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
