/*
 * Inbox bonus carrying an integer count of extra picks.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class ExtraPickBonusDto : InboxBonusDto
	{
		public int PickAmount { get; set; }
	}
}
