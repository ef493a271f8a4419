/*
 * Event with settable properties, pairing a challenge group with a ChallengeMission object.
 */
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.Model.Challenges.Event
{
	public class ChallengeMissionProgressEvent
	{
		public ChallengesGroup ChallengesGroup { get; set; }
		public ChallengeMission ChallengeMission { get; set; }
	}
}
