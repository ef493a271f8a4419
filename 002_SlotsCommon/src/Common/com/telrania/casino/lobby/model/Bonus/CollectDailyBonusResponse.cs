/*
 * Result of a daily bonus collection: the winning segment id, a base amount with separate amounts
 * reported for multiplier, special multiplier, friends and likes, their percentages, the new
 * balance, a daily counter and the time until the next bonus.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.casino.messages.response.dailybonus.DailyBonusCollectMessage")]
	public class CollectDailyBonusResponse : BaseResponse
	{
		public int friendsCount { get; set; }

		public int winningSegmentId { get; set; }

		public long multiplierAmount { get; set; }

		public int friendsPercent { get; set; }

		public long friendsAmount { get; set; }

		public int multiplier { get; set; }

		public long amount { get; set; }

		public long specialMultiplierAmount { get; set; }

		public long userBalance { get; set; }

		public long timeTillNextBonus { get; set; }

		public long likeAmount { get; set; }

		public long specialMultiplier { get; set; }

		public int dailyBonusCounter { get; set; }

		public int likePercent { get; set; }
	}
}
