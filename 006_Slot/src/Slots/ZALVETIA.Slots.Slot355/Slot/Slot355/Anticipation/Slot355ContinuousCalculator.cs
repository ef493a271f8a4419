/*
 * Decides which reels get an anticipation result by walking reels from ReelIndexLimit.Min to Max.
 * Each reel is first marked by whether it holds any anticipated icon. A reel gets a result when
 * the counter reports anticipation enabled on reaching it, and icons are counted only on marked
 * reels. The walk stops after the first reel with no anticipated icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot355.Anticipation
{
    public class Slot355ContinuousCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _config;

        public Slot355ContinuousCalculator(AnticipationCalculatorConfig config)
        {
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons,
                                                        List<List<int>> viewReels)
        {
            var reelCount = viewReels.Count;
            var results = new List<IReelAnticipationResult>();
            var foundIcons = viewReels.Find(anticipatedIcons);
            
            // Maps each reel index to whether it holds an anticipated icon. A ReelIndexLimit
            // outside 0..reelCount-1 throws KeyNotFoundException.
            var firstPlaySlots = Enumerable.Range(0, reelCount).ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i));
            var anticipationCounter = new AnticipationCounter(_config.IconCountLimit);
            var allAnticipation = true;
            for (var reelIndex = _config.ReelIndexLimit.Min;
                 reelIndex <= _config.ReelIndexLimit.Max;
                 reelIndex++)
            {
                // The break is checked at the top, so the first reel without icons is still
                // evaluated and the loop ends on the next reel. Example: with icons on reels 0, 1
                // and 3, reels 0 to 2 are evaluated and reel 3 never is.
                if (!allAnticipation)
                {
                    break;
                }

                var playSlotState = firstPlaySlots[reelIndex];
                // The enabled state is read before this reel's icons are added, so a reel's own
                // icons never decide its own result.
                firstPlaySlots[reelIndex] = anticipationCounter.IsAnticipationEnabled;
                var iconIndexes = foundIcons.Where(i => i.Reel == reelIndex).ToList();
                if (firstPlaySlots[reelIndex])
                {
                    results.Add(new ReelAnticipationResult(reelIndex, anticipatedIcons, iconIndexes));
                }

                if (playSlotState)
                {
                    anticipationCounter.Add(iconIndexes.Count);
                }

                allAnticipation = playSlotState;
            }

            return results;
        }
    }
}
