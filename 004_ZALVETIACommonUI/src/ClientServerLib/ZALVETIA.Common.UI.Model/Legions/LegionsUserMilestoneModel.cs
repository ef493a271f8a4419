/*
 * Immutable description of one Legions milestone for a user. It holds the run id, the target
 * score, the rewards, the score threshold for a reward, and the milestone's state and type.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.Model.Legions.Enums;
using Slots.Common.API.Model.Legions;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsUserMilestoneModel
	{
		public string RunId { get; }
		public long TargetScore { get; }
		/// <summary>
		/// The collection is stored as passed, so the caller still owns it.
		/// </summary>
		public IReadOnlyCollection<LegionsMilestoneRewardModel> MilestoneRewards { get; }
		public long ThresholdForReward { get; }
		public LegionsMilestoneState State { get; }
		public LegionsMilestoneType Type { get; }

		public LegionsUserMilestoneModel(string runId, long targetScore, IReadOnlyCollection<LegionsMilestoneRewardModel> milestoneRewards,
			long threshold, LegionsMilestoneState state, LegionsMilestoneType type)
		{
			RunId = runId;
			TargetScore = targetScore;
			MilestoneRewards = milestoneRewards;
			// The constructor parameter is named threshold, but it is stored here as
			// ThresholdForReward.
			ThresholdForReward = threshold;
			State = state;
			Type = type;
		}
	}
}
