/*
 * Counts like the one-per-reel calculator, but over an explicit reel list walked in its configured
 * order. A reel is anticipated when the number of earlier listed reels holding an anticipated icon
 * is within IconCountLimit, and reels without icons never stop the scan.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public class ManualReelCalculator : IAnticipatorCalculator
    {
        private readonly ManualReelCalculatorConfig _config;

        public ManualReelCalculator(ManualReelCalculatorConfig config)
        {
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var anticipationList = new List<IReelAnticipationResult>();
          
            var foundIcons = viewReels.Find(anticipatedIcons);
            // ToDictionary throws ArgumentException if ReelIndexes repeats a reel; a listed reel
            // absent from the view counts as having no icon.
            var anticipatedState = _config.ReelIndexes
                                            .ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i));

            var anticipationCounter = new AnticipationCounter(_config.IconCountLimit);

            // Example: ReelIndexes [0,2,4] with icons on reels 0 and 2 and a range holding 2 but
            // not 0 or 1 give counts 0,1,2, so only reel 4 is anticipated.
            for (var i = 0; i < _config.ReelIndexes.Count; i++)
            {
                var reelIndex = _config.ReelIndexes[i];

                var isPreviousReelCompleted = anticipatedState[reelIndex];
                anticipatedState[reelIndex] = anticipationCounter.IsAnticipationEnabled;

                if (anticipationCounter.IsAnticipationEnabled)
                {
                    var result = new ReelAnticipationResult(reelIndex, anticipatedIcons,
                        foundIcons.Where(idx => idx.Reel == reelIndex).ToList());

                    anticipationList.Add(result);
                }

                if (isPreviousReelCompleted)
                {
                    anticipationCounter.Increment();
                }
            }

            return anticipationList;
        }
    }
}
