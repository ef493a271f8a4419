/*
 * Decides whether the reel at ReelIndexLimit.Min gets an anticipation. It counts how many reels
 * before that reel show at least one anticipated icon. It returns either an empty list or a single
 * result for that reel.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot332.Animations.Anticipation
{
    public class Slot332AnticipationCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _config;
        
        public Slot332AnticipationCalculator(AnticipationCalculatorConfig config)
        {
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var reelCount = viewReels.Count;
            var results = new List<IReelAnticipationResult>();
            var foundIcons = viewReels.Find(anticipatedIcons);
            // Counts reels, not icons: two icons on one reel count once. Example: with
            // ReelIndexLimit.Min 2 and icons on reels 0 and 1, the count is 2. With
            // IconCountLimit.Min 2 that adds a result for reel 2.
            var result = Enumerable.Range(0, reelCount).ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i))
                .Take(_config.ReelIndexLimit.Min).Count(i => i.Value);
            if (result >= _config.IconCountLimit.Min)
            {
                // The result lists only the anticipated icons found on the anticipated reel
                // itself, and this list may be empty.
                results.Add(new ReelAnticipationResult(_config.ReelIndexLimit.Min, anticipatedIcons,
                    foundIcons.Where(i => i.Reel == _config.ReelIndexLimit.Min).ToList()));
            }

            return results;
        }
    }
}
