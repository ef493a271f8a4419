/*
 * Inbox bonus that identifies a box by a long id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class SkuBoxBonusDto : InboxBonusDto
	{
        public long BoxId { get; set; }
	}
}
