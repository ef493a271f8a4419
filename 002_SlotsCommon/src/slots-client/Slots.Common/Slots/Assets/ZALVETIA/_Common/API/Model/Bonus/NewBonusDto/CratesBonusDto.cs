/*
 * Inbox bonus carrying one long crates amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class CratesBonusDto : InboxBonusDto
	{
		public long Amount { get; set; }
	}
}
