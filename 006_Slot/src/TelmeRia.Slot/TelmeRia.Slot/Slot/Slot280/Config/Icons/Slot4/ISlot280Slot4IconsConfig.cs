/*
 * Supplies icon settings for the fourth slot. Unlike the other slot configs it names a second file
 * for cash icons and adds a fireworks id list, and it has no sticky lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot4
{
    public interface ISlot280Slot4IconsConfig
    {
        string IconsFileName { get; }
        string CashIconFileName { get; }

        IList<int> RegularIconsIds { get; }
        IList<int> SuperIconsIds { get; }
        IList<int> ScatterIconsIds { get; }
        IList<int> LandedIconsIds { get; }
        IList<int> JackpotIconsIds { get; }
        IList<int> FireworksIconsIds { get; }
        IList<int> CashIconsIds { get; }

        int EmptyIconId { get; }

        ISlot280IconsReplaceConfig IconsReplaceConfig { get; }
    }
}
