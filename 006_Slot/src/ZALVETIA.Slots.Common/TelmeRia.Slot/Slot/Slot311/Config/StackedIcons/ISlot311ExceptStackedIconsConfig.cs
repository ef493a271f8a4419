using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot311.Config.StackedIcons
{
    /// <summary>
    /// Slot311 except stacked icons.
    /// </summary>
    public interface ISlot311ExceptStackedIconsConfig
    {
        IList<int> ExceptedIcons { get; }
    }
}
