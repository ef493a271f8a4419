/*
 * Immutable progress against the target of the current milestone.
 */
namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsCurrentMilestoneProgressInfo
	{
		public long Progress { get; }
		public long Target { get; }

		public LegionsCurrentMilestoneProgressInfo (long progress, long target)
		{
			Progress = progress;
			Target = target;
		}
	}
}
