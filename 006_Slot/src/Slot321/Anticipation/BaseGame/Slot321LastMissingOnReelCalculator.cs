/*
 * Produces one anticipation result for each reel in the configured index range whose
 * progressive-by-bet data reports exactly one missing sticky. Each result carries that reel's
 * matching positions in the view reels and the Y of the single missing sticky. Reels with zero or
 * several missing stickies get no result, so the list may be empty.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot321.Anticipation
{
    internal class Slot321LastMissingOnReelCalculator : IAnticipatorCalculator
    {
        private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;
        private readonly AnticipationCalculatorConfig _config;

        public Slot321LastMissingOnReelCalculator(
            Slot321ProgressiveByBetUtils progressiveByBetUtils,
            AnticipationCalculatorConfig config)
        {
            _progressiveByBetUtils = progressiveByBetUtils;
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var anticipations = new List<IReelAnticipationResult>();

            // Found once for all reels; the loop below keeps only the positions on its own reel.
            var indexes = viewReels.Find(anticipatedIcons);
            // Both bounds are inclusive; with Min 1 and Max 3, reels 1, 2 and 3 are checked.
            for (var reelIndex = _config.ReelIndexLimit.Min; reelIndex <= _config.ReelIndexLimit.Max; reelIndex++)
            {
                var missingIcons = _progressiveByBetUtils.GetMissingStickyOnReel(reelIndex);
                if (missingIcons.Count==1)
                    anticipations.Add(new ReelAnticipationResult(reelIndex, anticipatedIcons,
                        indexes.Where(i => i.Reel == reelIndex).ToList(), new List<int>(){missingIcons.First().Y}));
            }

            return anticipations;
        }
    }
}
