/*
 * Immutable event message carrying a single long token set at construction.
 */
namespace ZALVETIA.Common.Model.Challenges.Event
{
	public class ChallengeGiftAppliedEvent
	{
		public long Token { get; }

		public ChallengeGiftAppliedEvent(long token)
		{
			Token = token;
		}
	}
}
