/*
 * Turns per-reel icon arrays into rows: row i holds the i-th icon of every reel, and the rows stop
 * at the shortest reel's length.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.SlotCommon
{
    internal class DefaultConfigReelsPreparer : IConfigReelsPreparer
    {
        public List<List<int>> PrepareReels(int[][] reels, IGraphicsSlotParams slotParams)
        {
            return TransformSpinnedReels(reels);
        }

        protected List<List<int>> TransformSpinnedReels(int[][] reels)
        {
            List<List<int>> list = new List<List<int>>();
            // For reels [1,2,3] and [4,5] the minimum is 2, giving rows [1,4] and [2,5]; an empty
            // reel array makes Min throw.
            int minReelLength = reels.Min((int[] x) => x.Length);
            for (int i = 0; i < minReelLength; i++)
            {
                list.Add(reels.Select((int[] x) => x[i]).ToList());
            }

            return list;
        }
    }
}
