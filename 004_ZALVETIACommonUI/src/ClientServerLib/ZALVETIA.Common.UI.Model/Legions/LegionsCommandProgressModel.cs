/*
 * Immutable pair of a current score and a target score for a Legions command's progress.
 */
namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsCommandProgressModel
	{
		public long CurrentScore { get; }
		public long TargetScore { get; }

		public LegionsCommandProgressModel(long currentScore, long targetScore)
		{
			CurrentScore = currentScore;
			TargetScore = targetScore;
		}
	}
}
