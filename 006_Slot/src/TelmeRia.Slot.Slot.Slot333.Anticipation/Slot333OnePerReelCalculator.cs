/*
 * Decides which reels in the configured index window get anticipation, based on how many earlier
 * reels hold at least one anticipated icon. A reel with several icons still adds only one to the
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot333.Anticipation
{
    public class Slot333OnePerReelCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _config;

        public Slot333OnePerReelCalculator(AnticipationCalculatorConfig config)
        {
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var reelsCount = viewReels.Count;
            var result = new List<IReelAnticipationResult>();
            var foundIcons = viewReels.Find(anticipatedIcons);
            // Maps each reel index to whether any found icon lies on that reel.
            var reelsWithIcons = Enumerable.Range(0, reelsCount).ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i));
            var counter = new Slot333AnticipationCounter(_config.IconCountLimit);

            // Example with icons on reels 0 and 2, a 0..4 window and a range that contains 2. At
            // reels 0 to 2 the count is 0, 1 and 1, so none of them are anticipated. After reel 2
            // the count becomes 2, so reels 3 and 4 are anticipated. The window must lie within
            // 0..reelsCount-1, or the dictionary lookup throws.
            for (int reelIndex = _config.ReelIndexLimit.Min; reelIndex <= _config.ReelIndexLimit.Max; reelIndex++)
            {
                bool iconOnCurrentReel = reelsWithIcons[reelIndex];
                reelsWithIcons[reelIndex] = counter.IsAnticipationEnabled;
                if (counter.IsAnticipationEnabled)
                    result.Add(new ReelAnticipationResult(reelIndex, anticipatedIcons, foundIcons.Where(i => i.Reel == reelIndex).ToList()));
                // The count rises only after the reel's check, so an icon never triggers
                // anticipation on its own reel.
                if (iconOnCurrentReel)
                    counter.Increment();
            }

            return result;
        }
    }
}
