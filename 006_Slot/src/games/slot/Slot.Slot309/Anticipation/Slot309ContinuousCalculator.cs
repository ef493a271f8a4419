/*
 * Decides which reels get anticipation when the anticipated icons must land on consecutive reels.
 * It finds the anticipated icons in the view and records, for each reel, whether any were found.
 * It then walks the configured reel range with one shared counter. A result is added for each reel
 * the counter enables, and the walk stops after the first reel with no icon.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class Slot309ContinuousCalculator : IAnticipatorCalculator
    {
        private readonly IAnticipationCalculatorConfigProvider _calculatorConfigProvider;

        public Slot309ContinuousCalculator(IAnticipationCalculatorConfigProvider calculatorConfigProvider)
        {
            _calculatorConfigProvider = calculatorConfigProvider;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons,
            List<List<int>> viewReels)
        {
            var calculatorConfig = _calculatorConfigProvider.GetConfig;
            var reelsInViewCount = viewReels.Count;
            var result = new List<IReelAnticipationResult>();

            var foundIcons = viewReels.Find(anticipatedIcons);

            // The keys run from 0 to the reel count minus one. If the walk reaches an index at or
            // beyond the reel count, the lookup throws.
            var counterMap = Enumerable.Range(0, reelsInViewCount).ToDictionary(
                i => i,
                i => foundIcons.Any(idx => idx.Reel == i));

            var counter = new AnticipationCounter(calculatorConfig.IconCountLimit);
            // Starts as true so that the first reel in the range is always checked. For example,
            // with range 0 to 4 and icons on reels 0, 1 and 3: reels 0, 1 and 2 are checked, and
            // the counter is incremented for reels 0 and 1. The loop then breaks at reel 3 because
            // reel 2 had no icon.
            var prevReelHasIcon = true;
            for (int reelIndex = calculatorConfig.ReelIndexLimit.Min;
                reelIndex <= calculatorConfig.ReelIndexLimit.Max;
                reelIndex++)
            {
                if (!prevReelHasIcon)
                {
                    break;
                }

                var currentReelHasIcon = counterMap[reelIndex];
                // The found flag is read before it is overwritten with the counter's state. The
                // counter is incremented only after this check, so the decision for a reel depends
                // only on icons counted on earlier reels.
                counterMap[reelIndex] = counter.IsAnticipationEnabled;
                if (counterMap[reelIndex])
                {
                    result.Add(
                        new ReelAnticipationResult(
                            reelIndex,
                            anticipatedIcons,
                            foundIcons.Where(i => i.Reel == reelIndex).ToList()));
                }

                if (currentReelHasIcon)
                {
                    counter.Increment();
                }

                prevReelHasIcon = currentReelHasIcon;
            }

            return result;
        }
    }
}
