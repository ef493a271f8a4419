using System.Collections.Generic;

namespace TelmeRia.Core.Icons
{
    /// <summary>Tells where a tall wild (WildSize cells high) sits on a reel and which icon animates it.</summary>
    public interface IWildEnumerator
    {
        int WildSize { get; }

        /// <summary>The line the wild is anchored at, given its first visible line and how many of its cells are seen.</summary>
        int GetIconPosition(int lineIndex, int wildCount);

        /// <summary>The icon that animates the wild on that reel; -1 when the reel has none of it.</summary>
        int GetIconIndex(int wildId, int reel, List<List<int>> viewReels);
    }

    public class BaseWildEnumerator : IWildEnumerator
    {
        public BaseWildEnumerator(int wildSize)
        {
            WildSize = wildSize;
        }

        public int WildSize { get; }

        /// <summary>A wild cut off at the top is anchored above the reels (negative line); otherwise at its first line.</summary>
        public virtual int GetIconPosition(int lineIndex, int wildCount) =>
            lineIndex == 0 && wildCount < WildSize ? wildCount - WildSize : lineIndex;

        public virtual int GetIconIndex(int wildId, int reel, List<List<int>> viewReels) =>
            reel >= 0 && reel < viewReels.Count && viewReels[reel].Contains(wildId) ? wildId : -1;
    }
}
