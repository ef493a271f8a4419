/*
 * Race user state with current and previous run states, a count of rewarded legions, current and
 * nullable previous reward thresholds, and lists of bundle ids keyed by a legion place string.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Legions.Messages
{
    public class LegionsRaceUserStateMessageResponse
    {
        public LegionRaceRunResponse CurrentRunState { get; set; }
        public LegionRaceRunResponse PreviousRunState { get; set; }
        public int NumberOfRewardedLegions { get; set; }
        public long RewardThreshold { get; set; }
        public long? PreviousRewardThreshold { get; set; }
        public IDictionary<string, IList<int>> LegionPlaceToBundleIds { get; set; }
    }
}
