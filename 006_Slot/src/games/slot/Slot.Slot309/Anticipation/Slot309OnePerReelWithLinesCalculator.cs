/*
 * Decides anticipation per reel when icons are counted along rows. Each row of the view has its
 * own counter, and the row index is used as the line id. A reel gets a result only if at least one
 * row whose counter enables anticipation there is among the active line ids. Gaps do not stop the
 * walk: every reel in the configured range is visited and each row keeps counting.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class Slot309OnePerReelWithLinesCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _anticipationCalculatorConfig;
        private readonly List<int> _activeLinesIds;

        public Slot309OnePerReelWithLinesCalculator(
            AnticipationCalculatorConfig anticipationCalculatorConfig,
            List<int> activeLinesIds)
        {
            _anticipationCalculatorConfig = anticipationCalculatorConfig;
            _activeLinesIds = activeLinesIds;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons,
            List<List<int>> viewReels)
        {
            var result = new List<IReelAnticipationResult>();

            var foundIcons = viewReels.Find(
                anticipatedIcons);
            var iconsBooleanMask = viewReels
                .Transpose()
                .GetIconsBooleanMask(anticipatedIcons);
            // Creates one counter per row of the transposed view. The row index is what gets
            // matched against _activeLinesIds, so the line ids here are row positions from 0 to
            // the row count minus one.
            var counterMap = Enumerable.Range(0, viewReels.Transpose().Count).ToDictionary(
                i => i,
                i => new AnticipationCounter(_anticipationCalculatorConfig.IconCountLimit));

            for (var reelIndex = _anticipationCalculatorConfig.ReelIndexLimit.Min;
                reelIndex <= _anticipationCalculatorConfig.ReelIndexLimit.Max;
                reelIndex++)
            {
                var linesToProcessed = new List<int>();
                foreach (var pair in counterMap)
                {
                    var linesId = pair.Key;
                    var counter = pair.Value;
                    // The mask is indexed by row first and then by reel. Whether anticipation is
                    // enabled is read before this reel's icon is counted, so a row enables a reel
                    // only from icons on earlier reels in that same row.
                    var currentReelHasIcon = iconsBooleanMask[linesId][reelIndex];
                    iconsBooleanMask[linesId][reelIndex] = counter.IsAnticipationEnabled;
                    if (counter.IsAnticipationEnabled)
                    {
                        linesToProcessed.Add(linesId);
                    }

                    if (currentReelHasIcon)
                    {
                        counter.Increment();
                    }
                }

                // A reel gets no result if no row is enabled or if none of the enabled rows is an
                // active line. For example, with rows 0 and 2 enabled and active lines {1}, the
                // reel is skipped; with active lines {2}, it is added with lines [0, 2].
                if (linesToProcessed.IsNullOrEmpty() ||
                    linesToProcessed.Any(i => _activeLinesIds.Contains(i)) is false)
                {
                    continue;
                }

                result.Add(
                    new ReelAnticipationResult(
                        reelIndex,
                        anticipatedIcons,
                        foundIcons.Where(i => i.Reel == reelIndex).ToList(),
                        linesToProcessed.Select(i => i).ToList()));
                linesToProcessed.Clear();
            }

            return result;
        }
    }
}
