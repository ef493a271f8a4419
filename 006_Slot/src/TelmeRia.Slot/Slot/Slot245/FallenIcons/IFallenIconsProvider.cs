using System.Collections.Generic;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    /// <summary>
    /// Finds the cells of the fallen icons (by icon id) on the reels.
    /// </summary>
    public interface IFallenIconsProvider
    {
        IList<IconIndex> GetIcons(IList<int> fallenIconsId);
    }
}
