/*
 * Common Legions user data: id, name, score, place and parsed status, plus a display string for
 * the score.
 */
using ZALVETIA.Common.UI.Model.Legions.Enums;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsBaseUserInfo
	{
		public string Id { get; }
		public string Name { get; }
		public long Score { get; }
		public string DisplayScore { get; set; }
		public int Place { get; }
		public LegionsUserStatus Status { get; }

		public LegionsBaseUserInfo(string id, string name, long score, int place, string status)
		{
			Id = id;
			Name = name;
			Score = score;
			Place = place;
			// DisplayScore is formatted once from score and can be set later, so it does not
			// follow any later change of Score.
			DisplayScore = score.ToCommaSeparatedString();
			// LegionsUserStatus.Default is passed as the fallback for ParseValuedEnum.
			Status = status.ParseValuedEnum(LegionsUserStatus.Default);
		}
	}
}
