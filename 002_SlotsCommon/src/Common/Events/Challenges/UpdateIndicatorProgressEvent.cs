/*
 * Mutable event carrying a challenges group, a progress value and a rule id.
 */
using Slots.Common.API.Model.Challenges;

namespace Slots.Common.Events.Challenges
{
    public class UpdateIndicatorProgressEvent
    {
        public ChallengesGroup ChallengesGroup { get; set; }
        public double ProgressValue { get; set; }
        public int RuleId { get; set; }
    }
}
