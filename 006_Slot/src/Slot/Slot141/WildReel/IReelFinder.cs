using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot141.WildReel
{
    /// <summary>Finds the reels of the current spin that show any of the given icons.</summary>
    public interface IReelFinder
    {
        /// <summary>The indexes of the reels (of the whole view reels) that hold one of <paramref name="iconIds"/>.</summary>
        IList<int> FindReels(int[] iconIds);
    }
}
