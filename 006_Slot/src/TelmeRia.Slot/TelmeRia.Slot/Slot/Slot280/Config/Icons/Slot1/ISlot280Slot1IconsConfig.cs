/*
 * Supplies icon settings for the first slot: an icons file name, id lists per icon category,
 * single ids for the empty, sticky frame and sticky moon icons, and a From/To replace pair.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot1
{
    public interface ISlot280Slot1IconsConfig
    {
        string IconsFileName { get; }

        IList<int> RegularIconsIds { get; }
        IList<int> SuperIconsIds { get; }
        IList<int> ScatterIconsIds { get; }
        IList<int> LandedIconsIds { get; }
        IList<int> CashIconsIds { get; }
        IList<int> JackpotIconsIds { get; }

        IList<int> StickyIconsIds { get; }

        int EmptyIconId { get; }
        int StickyFrameIconId { get; }
        int StickyMoonIconId { get; }

        ISlot280IconsReplaceConfig IconsReplaceConfig { get; }
    }
}
