/*
 * Inbox bonus carrying an integer treat points amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class TreatPointsBonusDto : InboxBonusDto
	{
		public int Amount { get; set; }
	}
}
