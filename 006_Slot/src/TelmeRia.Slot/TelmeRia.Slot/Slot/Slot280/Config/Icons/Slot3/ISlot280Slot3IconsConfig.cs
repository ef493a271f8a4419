/*
 * Supplies icon settings for the third slot, with two nudging wild values, one for free spins and
 * one for regular play, and no cash or jackpot lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot3
{
    public interface ISlot280Slot3IconsConfig
    {
        string IconsFileName { get; }

        IList<int> RegularIconsIds { get; }

        /// <summary>
        /// Named as indexes, not ids, unlike the other integer members here.
        /// </summary>
        int FreeSpinsNudgingWildIconIndex { get; }
        int RegularNudgingWildIconIndex { get; }

        IList<int> SuperIconsIds { get; }
        IList<int> ScatterIconsIds { get; }
        IList<int> LandedIconsIds { get; }

        int EmptyIconId { get; }

        IList<int> StickyIconsIds { get; }

        ISlot280IconsReplaceConfig IconsReplaceConfig { get; }
    }
}
