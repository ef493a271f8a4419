/*
 * Daily bonus collection contracts: the request names a game type and can ask for recalculation
 * with an invited-friends count, while the response returns the amounts for the multiplier,
 * friends, like and special-multiplier parts, the matching percentages and multipliers, the
 * winning segment, the new balance and a bonus counter.
 */
namespace Slots.Common.API.Model.DailyBonus
{
	public class CollectDailyBonusRequest
	{
		public string gameTypeName;
		public bool recalculateWithFriends;
		public int invitedFriendsCount;
	}

	public class CollectDailyBonusResponse
	{
		/// <summary>
		/// Number of friends on facebook
		/// </summary>
		public int FriendsCount { get; set; }
		public int WinningSegmentId { get; set; }
		public long MultiplierAmount { get; set; }
		public int FriendsPercent { get; set; }
		public long FriendsAmount { get; set; }
		public int Multiplier { get; set; }
		public long Amount { get; set; }
		public long SpecialMultiplierAmount { get; set; }
		public long UserBalance { get; set; }
		/// <summary>
		/// Sent in millis to the next daily bonus 
		/// </summary>
		public long TimeTillNextBonus { get; set; }
		public long LikeAmount { get; set; }
		public long SpecialMultiplier { get; set; }
		public int DailyBonusCounter { get; set; }
		public int LikePercent { get; set; }
	}
}
