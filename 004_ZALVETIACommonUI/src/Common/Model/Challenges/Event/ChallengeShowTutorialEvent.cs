/*
 * Immutable event carrying one challenge group, set at construction.
 */
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.Model.Challenges.Event
{
	public class ChallengeShowTutorialEvent
	{
		public ChallengesGroup ChallengesGroup { get; }

		public ChallengeShowTutorialEvent(ChallengesGroup group)
		{
			ChallengesGroup = group;
		}
	}
}
