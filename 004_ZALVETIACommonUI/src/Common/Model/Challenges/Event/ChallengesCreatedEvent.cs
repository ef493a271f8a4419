/*
 * Converts created-challenge infos into a list of ChallengeType values at construction, mapping
 * each type string through ParseValuedEnum with Unsupported as the fallback.
 */
using Monosyne.Ext;
using Slots.Common.API.Model.Challenges;
using System.Collections.Generic;

namespace ZALVETIA.Common.Model.Challenges.Event
{
	public class ChallengesCreatedEvent
	{
		public IList<ChallengeType> CreatedChallenges { get; } = new List<ChallengeType>();

		public ChallengesCreatedEvent(IEnumerable<ChallengeCreateInfo> createdChallenges)
		{
			foreach (var challenge in createdChallenges)
			{
				// Unrecognized types become Unsupported entries rather than being dropped, so the
				// list length matches the input count.
				CreatedChallenges.Add(challenge.type.ParseValuedEnum(ChallengeType.Unsupported));
			}
		}
	}
}
