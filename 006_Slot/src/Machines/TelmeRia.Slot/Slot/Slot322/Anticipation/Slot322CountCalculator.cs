/*
 * Decides which reel gets anticipation from how many reels already show the anticipated icons.
 * Reels are scanned in order across ReelIndexLimit. Each reel that contains an anticipated icon
 * increments an AnticipationCounter built from IconCountLimit. A result is produced only for the
 * last reel in the range, and only if the counter enables anticipation on reaching it.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using JetBrains.Annotations;
using ReelsEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot322.Anticipation
{
    public class Slot322CountCalculator : IAnticipatorCalculator
    {
        private readonly AnticipationCalculatorConfig _config;

        public Slot322CountCalculator(AnticipationCalculatorConfig config)
        {
            _config = config;
        }

        public IList<IReelAnticipationResult> Calculate(IList<int> anticipatedIcons, List<List<int>> viewReels)
        {
            var viewCount = viewReels.Count;
            var result = new List<IReelAnticipationResult>();
            var foundIcons = viewReels.Find(anticipatedIcons);

            // Maps each reel index to whether any found icon lies on it. ReelIndexLimit.Max must
            // be below viewReels.Count, or the lookup in the loop throws.
            var reelsMap = Enumerable.Range(0, viewCount)
                                 .ToDictionary(i => i, i => foundIcons.Any(idx => idx.Reel == i));
            var counter = new AnticipationCounter(_config.IconCountLimit);

            for (var reelIndex = _config.ReelIndexLimit.Min; reelIndex <= _config.ReelIndexLimit.Max; reelIndex++)
            {
                var reelHasIcons = reelsMap[reelIndex];
                reelsMap[reelIndex] = counter.IsAnticipationEnabled;

                // The check comes before the increment, so the last reel's own icons never count
                // toward its own anticipation. For example, with scatter icons on reels 0, 1 and 2
                // and the range 0..4, the counter stands at 3 when reel 4 is checked.
                if (counter.IsAnticipationEnabled && reelIndex == _config.ReelIndexLimit.Max)
                {
                    result.Add(new ReelAnticipationResult(
                        reelIndex, anticipatedIcons,
                        foundIcons.Where(i => i.Reel == reelIndex).ToList()));
                }

                if (reelHasIcons)
                {
                    counter.Increment();
                }
            }

            // The list holds no result or a single one.
            return result;
        }
    }
}
