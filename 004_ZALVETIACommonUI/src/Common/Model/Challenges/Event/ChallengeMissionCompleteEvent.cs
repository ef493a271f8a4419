/*
 * Immutable event recording a challenge id, a mission id, the count of completed missions and a
 * mission type id, all fixed at construction. The constructor's missionTypeId parameter lands in
 * MissionsTypeId.
 */
namespace ZALVETIA.Common.Model.Challenges.Event
{
	public class ChallengeMissionCompleteEvent
	{
		public int ChallengeId { get; }
		public int MissionId { get; }
		public int CompletedMissions { get; }
		public int MissionsTypeId { get; }

		public ChallengeMissionCompleteEvent(int challengeId, int missionId, int completedMissions, int missionTypeId)
		{
			ChallengeId = challengeId;
			MissionId = missionId;
			CompletedMissions = completedMissions;
			MissionsTypeId = missionTypeId;
		}
	}
}
