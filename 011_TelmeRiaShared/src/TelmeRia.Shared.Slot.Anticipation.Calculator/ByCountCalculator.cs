/*
 * Picks reels to anticipate by counting anticipated icons on earlier reels of ReelIndexLimit,
 * walked from Min to Max. A reel is anticipated when the icons counted so far fall in
 * IconCountLimit, and only afterwards is that reel's own count added. Each result holds the reel
 * and the icon positions found on it.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public class ByCountCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _config;

        public ByCountCalculator(AnticipationCalculatorConfig config)
        {
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var totalReels = viewReels.Count;
            var anticipationList = new List<IReelAnticipationResult>();
          
            var foundIcons = viewReels.Find(anticipatedIcons);
            var anticipatedState = Enumerable.Range(0, totalReels)
                                            .ToDictionary(i => i, i => false);

            var countIconsPerReelState = Enumerable.Range(0, totalReels)
                .ToDictionary(i => i, i => foundIcons.Count(idx => idx.Reel == i));

            var anticipationCounter = new AnticipationCounter(_config.IconCountLimit);

            // Example: per-reel counts [1,1,0,1,0] over reels 0 to 4, with a range holding 2 but
            // not 0, 1 or 3, give totals 0,1,2,2,3, so reels 2 and 3 are anticipated.
            for (var reelIndex = _config.ReelIndexLimit.Min; reelIndex <= _config.ReelIndexLimit.Max; reelIndex++)
            {
                if (anticipationCounter.IsAnticipationEnabled)
                {
                    anticipatedState[reelIndex] = true;

                    var result = new ReelAnticipationResult(reelIndex, anticipatedIcons, 
                        foundIcons.Where(i => i.Reel == reelIndex).ToList());
                    
                    anticipationList.Add(result);
                }

                // This lookup throws KeyNotFoundException for a reel outside 0 to the view's reel
                // count minus one.
                anticipationCounter.Add(countIconsPerReelState[reelIndex]);
            }

            return anticipationList;
        }
    }
}
