using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Gives the icons that slot 214's reels may show (active) and may not (inactive) while the filtering is on, and
    /// tells when the filtering ends (the reels stopped).
    /// </summary>
    public interface IInactiveIconsProvider
    {
        event Action ResetInactiveIcons;

        List<int> ActiveIcons { get; }

        List<int> InactiveIcons { get; }

        bool IsFilteringActive { get; }
    }
}
