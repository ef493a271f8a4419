/*
 * Inbox bonus carrying one long token amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class TogaTokensBonusDto : InboxBonusDto
	{
		public long Amount { get; set; }
	}

}
