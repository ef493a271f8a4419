/*
 * Inbox bonus with a long ball amount and a game type string.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class PrizePrickerBallsBonusDto : InboxBonusDto
	{
		public long Amount { get; set; }
        public string GameType { get; set; }
	}
}
