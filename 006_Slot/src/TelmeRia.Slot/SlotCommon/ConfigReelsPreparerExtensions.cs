using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>The reels preparer over the reels as the game config holds them (lists of icons).</summary>
    public static class ConfigReelsPreparerExtensions
    {
        public static List<List<int>> PrepareReels(this IConfigReelsPreparer reelsPreparer, List<List<int>> reels, IGraphicsSlotParams slotParams)
        {
            return reelsPreparer.PrepareReels(reels?.Select(reel => reel.ToArray()).ToArray(), slotParams);
        }
    }
}
