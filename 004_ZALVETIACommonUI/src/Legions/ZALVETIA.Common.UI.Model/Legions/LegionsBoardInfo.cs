/*
 * Builds a Legions board view, with the legion's total score, badge and name, from an API
 * response.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Legions;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsBoardInfo
	{
		public long TotalScore { get; }
		public string Badge { get; }
		public string Name { get; }

		public List<LegionsLeaderboardUserInfo> LegionUsers { get; }

		public LegionsBoardInfo(long totalScore, string badge, string name, IEnumerable<LegionsBoardUserInfoResponse> members)
		{
			TotalScore = totalScore;
			Badge = badge;
			Name = name;

			LegionUsers = new List<LegionsLeaderboardUserInfo>();
			// Each response member becomes one leaderboard entry, kept in the order of members.
			// Threshold and ViewPlace keep their default of 0. A null members argument throws at
			// the foreach.
			foreach (var member in members)
			{
				var user = new LegionsLeaderboardUserInfo(
					member.UserId,
					member.UserName,
					member.Score,
					member.Place,
					member.CredentialValue,
					member.CredentialType,
					member.UserStatus,
					member.AvatarId,
					member.DefaultAvatar);
				LegionUsers.Add(user);
			}
		}
	}
}
