using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    /// <summary>
    /// The fallen icons of slot 245 (and the slots made on it): the special ones, the icon ids of each prize type,
    /// and the prize type of an icon.
    /// </summary>
    public interface ISlot245FallenIconsConfig
    {
        IList<int> SpecialFallenIconIds { get; }

        IDictionary<int, IList<int>> FallenIconsStateIds { get; }

        int GetIconPrizeType(int iconId);
    }
}
