/*
 * Anticipation controller that runs the base calculation only while the feature bet is enabled.
 * When the bet is off it returns a result with no reels.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Slot.Slot256.FeatureBet;
using System;

namespace TelmeRia.Slot.Slot.Slot256.Anticipation
{
    internal class Slot256AnticipationController : AnticipationController
    {
        private readonly Slot256BetManager _betManager;

        public Slot256AnticipationController(
            IList<int> anticipatedIconIds, IAnticipatorCalculator calculator,
            IAnticipationProvider anticipationProvider, Slot256BetManager betManager
        ) : base(anticipatedIconIds, calculator, anticipationProvider)
        {
            _betManager = betManager;
        }

        public override AnticipationResult CalculateAnticipation(List<List<int>> viewReels)
        {
            // IsFeatureBetEnabled is true only when the bet id is above zero, so bet id 0 gives an
            // empty result.
            if (!_betManager.IsFeatureBetEnabled)
            {
                return new AnticipationResult(Array.Empty<IReelAnticipationResult>());
            }

            return base.CalculateAnticipation(viewReels);
        }
    }
}
