using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// The config's reels (one strip per reel) as the spinning rows, each reel's strip shifted (turned round) by its
    /// reel index first, so that reels whose strips are alike do not spin the same icons side by side.
    /// </summary>
    internal class ShiftIconsConfigReelsPreparer : DefaultConfigReelsPreparer, IConfigReelsPreparer
    {
        public new List<List<int>> PrepareReels(int[][] reels, IGraphicsSlotParams slotParams)
        {
            var shiftedReels = reels
                .Select((reel, reelIndex) => reel.Skip(reelIndex % System.Math.Max(reel.Length, 1))
                    .Concat(reel.Take(reelIndex % System.Math.Max(reel.Length, 1)))
                    .ToArray())
                .ToArray();

            return TransformSpinnedReels(shiftedReels);
        }
    }
}
