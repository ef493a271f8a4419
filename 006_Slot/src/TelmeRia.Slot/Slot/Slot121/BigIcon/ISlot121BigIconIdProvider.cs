using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot121.BigIcon
{
    /// <summary>The ids of the icons that may show as big icons.</summary>
    public interface ISlot121BigIconIdProvider
    {
        IEnumerable<int> GetIcons();
    }
}
