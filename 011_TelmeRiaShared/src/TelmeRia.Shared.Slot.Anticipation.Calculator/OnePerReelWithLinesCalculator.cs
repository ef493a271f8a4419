/*
 * Applies the one-per-reel count separately to each line: every line has its own counter of
 * earlier reels in ReelIndexLimit where that line holds an anticipated icon. A reel gets a result,
 * with its found icons and the qualifying lines, only when at least one line's counter is within
 * IconCountLimit.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Anticipation.Calculator
{
    public class OnePerReelWithLinesCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _anticipationCalculatorConfig;

        public OnePerReelWithLinesCalculator(AnticipationCalculatorConfig anticipationCalculatorConfig)
        {
            _anticipationCalculatorConfig = anticipationCalculatorConfig;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var anticipationList = new List<IReelAnticipationResult>();
            var windIcons = viewReels.Find(anticipatedIcons);

            // The mask is indexed line then reel; one counter is created per line of the
            // transposed view, all sharing the same range.
            var anticipatedLineState = viewReels.Transpose().GetIconsBooleanMask(anticipatedIcons);
            var anticipationCounters = Enumerable.Range(0, viewReels.Transpose().Count)
                .ToDictionary(i => i, i => new AnticipationCounter(_anticipationCalculatorConfig.IconCountLimit));



            // Example: range holding 2 but not 0 or 1, a line with icons on reels 0 and 1 has
            // counts 0,1,2 at reels 0,1,2, so reel 2's result lists that line.
            for (var reelIndex = _anticipationCalculatorConfig.ReelIndexLimit.Min;
                reelIndex <= _anticipationCalculatorConfig.ReelIndexLimit.Max;
                reelIndex++)
            {
                var foundLines = new List<int>();

                foreach (var keyValue in anticipationCounters)
                {
                    var line = keyValue.Key;
                    var anticipationCounter = keyValue.Value;
                    // Presence is read before the cell is overwritten, so this reel counts for the
                    // line only from the next reel on.
                    var isPreviousReelCompleted = anticipatedLineState[line][reelIndex];
                    anticipatedLineState[line][reelIndex] = anticipationCounter.IsAnticipationEnabled;

                    if (anticipationCounter.IsAnticipationEnabled)
                    {
                        foundLines.Add(line);
                    }

                    if (isPreviousReelCompleted)
                    {
                        anticipationCounter.Increment();
                    }
                }

                if (foundLines.IsNullOrEmpty())
                {
                    continue;
                }

                // The lines are copied into a new list, so the result does not share foundLines,
                // which is cleared right after.
                var anticipationResult = new ReelAnticipationResult(
                    reelIndex,
                    anticipatedIcons,
                    windIcons.Where(icon => icon.Reel == reelIndex).ToList(),
                    foundLines.Select(i => i).ToList());
                anticipationList.Add(anticipationResult);
                foundLines.Clear();
            }
            return anticipationList;
        }          
    }
}
