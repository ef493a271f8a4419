/*
 * Inbox bonus carrying a single long amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class CoinDozerInboxDto : InboxBonusDto
	{
		public long Amount { get; set; }		
	}
}
