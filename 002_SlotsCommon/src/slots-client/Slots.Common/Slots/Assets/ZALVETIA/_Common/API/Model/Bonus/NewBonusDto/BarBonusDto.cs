/*
 * Inbox bonus that adds an int amount and a type string.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class BarBonusDto : InboxBonusDto
	{
		public int Amount { get; set; }
		public string Type { get; set; }
	}
}
