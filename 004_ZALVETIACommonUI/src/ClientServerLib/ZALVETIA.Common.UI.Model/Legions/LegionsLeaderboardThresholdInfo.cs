/*
 * Leaderboard entry type that adds no members and passes every argument, including threshold and
 * viewPlace, straight to LegionsLeaderboardUserInfo.
 */
namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsLeaderboardThresholdInfo : LegionsLeaderboardUserInfo
	{
		public LegionsLeaderboardThresholdInfo(string id, string name, long score, int place, string credentialValue,
			string credentialType, string status, string avatarId, string defaultAvatar, long threshold, int viewPlace)
			: base(id, name, score, place, credentialValue, credentialType, status, avatarId, defaultAvatar, threshold, viewPlace)
		{
		}
	}
}
