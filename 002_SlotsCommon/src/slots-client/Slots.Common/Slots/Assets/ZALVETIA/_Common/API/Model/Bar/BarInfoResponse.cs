/*
 * Bar progress data: progress against a target, the round and a multiplier. It also holds
 * milestones, each pairing a target and a round with a reward multiplier.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Bar
{
    public class BarInfoResponse
    {
        public int Progress { get; set; }
        public int Target { get; set; }
        public int Round { get; set; }
        public double Multiplier { get; set; }
        public IList<BarResponseMilestone> Milestones { get; set; }
    }
	
    public class BarResponseMilestone
    {
        public double RewardMultiplier { get; set; }
        public int Target { get; set; }
        public int Round { get; set; }
    }
}
