using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.FallenIcons;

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

        /// <summary>The prize types each prize processor takes.</summary>
        IDictionary<FallenIconType, IList<int>> FallenIconsPrizeTypes { get; }

        int GetIconPrizeType(int iconId);
    }
}
