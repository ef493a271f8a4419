/*
 * SizeDto sizes for the minimum stack and for the whole slot, plus lists of wild and stacked icon
 * ids.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot282.Regular
{
    public interface ISlot282StackedIconsConfig
    {
        SizeDto MinimumStackSize { get; }
        SizeDto SlotSize { get; }
        IList<int> WildIcons { get; }
        IList<int> StackedIcons { get; }
    }
}
