/*
 * A settable list of sticky icon ids, plus a single int id named EmptyIcon.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature
{
    /// <summary>
    /// Cash icons.
    /// </summary>
    public interface ISlot320StickyIconConfig
    {
        List<int> StickyIcons { get; set; }

        int EmptyIcon { get; set; }
    }
}
