/*
 * Keeps, in insertion order, the indexes of wild icons marked as sticky until they are cleared.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Interfaces;

namespace TelmeRia.Slot.Slot.Slot170.Helpers
{
    internal class Slot170StickyIconHelper : IStickyIconHelper
    {
        /// <summary>
        /// A List, so the same index can be added more than once; the getter returns this same
        /// list, not a copy.
        /// </summary>
        public readonly ICollection<int> _stickedWildIndexes = new List<int>();
        
        public ICollection<int> GetStickedIcons()
        {
            return _stickedWildIndexes;
        }

        public void SetStickyIcon(int index)
        {
            _stickedWildIndexes.Add(index);
        }

        public void ResetStickedIcons()
        {
            _stickedWildIndexes.Clear();
        }
    }
}
