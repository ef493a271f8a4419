/*
 * Keeps a per-icon price table and a rotating list of icon ids. Prices are written with SetPrice
 * and read by dynamic cash icon items, while GetNextIconId hands out the ids in order and wraps
 * back to the start.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Shared.Slot.Components.DynamicCashIcons
{
    public class DynamicCashIconProvider : IDynamicCashIconProvider
    {
        private Dictionary<int, double> _iconPrices = new Dictionary<int, double>();
        private IList<int> _iconIds = new List<int>();
        private int _currentIndex;

        public void AddIcons(IEnumerable<int> iconIds)
        {
            // Replaces the previous ids without resetting the cursor; the wrap check in
            // GetNextIconId copes with a shorter new list.
            _iconIds = iconIds.ToList();
        }

        public int GetNextIconId()
        {
            // Example with ids [4, 6, 9]: calls return 4, 6 and 9, then the cursor is 3, so it
            // resets to 0 and returns 4 again. With no ids, the list indexer throws.
            if (_currentIndex >= _iconIds.Count)
            {
                _currentIndex = 0;
                return _iconIds[_currentIndex++];
            }

            return _iconIds[_currentIndex++];
        }

        public void ResetNextIconId()
        {
            _currentIndex = 0;
        }

        public void SetPrice(int iconId, double price)
        {
            _iconPrices[iconId] = price;
        }

        public double GetPrice(int iconId)
        {
            // Ids that were never set report 0, which DynamicCashIconItem treats as having no
            // dynamic price.
            if (!_iconPrices.ContainsKey(iconId))
            {
                return 0;
            }

            return _iconPrices[iconId];
        }
    }
}
