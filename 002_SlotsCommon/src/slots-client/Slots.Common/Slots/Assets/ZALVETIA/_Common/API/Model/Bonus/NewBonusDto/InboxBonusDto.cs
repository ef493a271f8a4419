/*
 * Base class that the inbox bonus types here extend: image URL, sender, bonus id, type id and
 * message template.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class InboxBonusDto
	{
		public string ImageUrl { get; set; }
		public string SenderName { get; set; }
		public int BonusId { get; set; }
		public int BonusTypeId { get; set; }
		public string MessageTemplate { get; set; }
	}
}
