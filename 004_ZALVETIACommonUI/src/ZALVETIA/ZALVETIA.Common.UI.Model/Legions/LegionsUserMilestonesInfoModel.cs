/*
 * Read-only view of a user's Legions milestones.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsUserMilestonesInfoModel
	{
		public IReadOnlyCollection<LegionsUserMilestoneModel> Milestones { get; }

		public LegionsUserMilestonesInfoModel(List<LegionsUserMilestoneModel> milestones)
		{
			// AsReadOnly wraps the caller's list rather than copying it, so later changes to that
			// list show through Milestones. A null list throws.
			Milestones = milestones.AsReadOnly();
		}
	}
}
