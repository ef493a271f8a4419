/*
 * Inbox bonus carrying one long compensation amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class CompensationBonusDto : InboxBonusDto
	{
		public long Amount { get; set; }
	}
}
