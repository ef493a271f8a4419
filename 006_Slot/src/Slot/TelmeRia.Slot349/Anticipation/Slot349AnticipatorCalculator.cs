/*
 * Decides which reels show anticipation. It first finds where anticipated icons sit in the visible
 * reels. It then walks the configured reel range, asking a counter for each reel whether
 * anticipation is enabled by what earlier reels held. Each enabled reel yields a result that
 * carries only its own found icon positions.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot349.Anticipation
{
    public class Slot349AnticipatorCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _config;
        public Slot349AnticipatorCalculator(AnticipationCalculatorConfig config)
        {
            _config = config;
        }
        
        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var reelCount = viewReels.Count;
            var results = new List<IReelAnticipationResult>();

            var foundIcons = viewReels.Find(anticipatedIcons);

            // The map covers reels 0 to reelCount-1, so a ReelIndexLimit.Max at or above the reel
            // count throws KeyNotFoundException in the loop.
            var isAnticipated = Enumerable.Range(0, reelCount).ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i));

            var anticipationCounter = new AnticipationCounter(_config.IconCountLimit);
            for (var reelIndex = _config.ReelIndexLimit.Min; reelIndex <= _config.ReelIndexLimit.Max; reelIndex++)
            {
                var prevValue = isAnticipated[reelIndex];

                isAnticipated[reelIndex] = anticipationCounter.IsAnticipationEnabled;

                // The counter is checked before this reel's own hit is counted, so a reel's icons
                // affect only later reels.
                if(anticipationCounter.IsAnticipationEnabled)
                {
                    results.Add(new ReelAnticipationResult(reelIndex, anticipatedIcons, foundIcons.Where(i => i.Reel == reelIndex).ToList()));
                }

                // Increment runs at most once per reel, so it counts reels with a hit, not the
                // number of icons on them.
                if(prevValue)
                {
                    anticipationCounter.Increment();
                }
            }

            return results;
        }
    }
}
