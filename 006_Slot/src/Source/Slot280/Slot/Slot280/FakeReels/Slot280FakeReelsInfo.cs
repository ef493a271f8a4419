/*
 * Holds one engine's regular fake reels along with a derived "smart" set in which each occurrence
 * of the replace config's From id becomes To.
 */
using TelmeRia.Slot.Slot.Slot280.Config.Icons;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot280.FakeReels
{
    internal class Slot280FakeReelsInfo
    {
        public int EngineIndex { get; }

        public List<List<int>> RegularFakeReels { get; }

        public List<List<int>> SmartFakeReels { get; }

        public Slot280FakeReelsInfo(
            int engineIndex,
            List<List<int>> regularFakeReels,
            ISlot280IconsReplaceConfig replaceConfig)
        {
            EngineIndex = engineIndex;
            RegularFakeReels = regularFakeReels;
            // The smart reels are built once here, so later changes to the replace config do not
            // reach them.
            SmartFakeReels = RegularFakeReels.Select(reel => GetReplacedReel(reel, replaceConfig)).ToList();
        }
        
        /// <summary>
        /// Copies the reel before swapping, so RegularFakeReels stays unchanged. For example, with
        /// From 1 and To 28, the reel [3,1,5] becomes [3,28,5].
        /// </summary>
        private List<int> GetReplacedReel(List<int> reel, ISlot280IconsReplaceConfig replaceConfig)
        {
            var result = new List<int>(reel);
            for (var i = 0; i < result.Count; i++)
            {
                result[i] = result[i] == replaceConfig.From ? replaceConfig.To : result[i];
            }
            return result;
        }
    }
}
