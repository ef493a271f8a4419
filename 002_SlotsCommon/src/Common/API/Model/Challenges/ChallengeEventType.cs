/*
 * Challenge event kinds tagged with upper-case strings; with no explicit values, ChallengeComplete
 * is 0 and the default.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Challenges
{
	public enum ChallengeEventType
	{
		[Value("CHALLENGE_COMPLETE")]
		ChallengeComplete,
		[Value("MISSION_COMPLETE")]
		MissionsComplete,
		[Value("SPIN")]
		Spin
	}
}
