/*
 * Inbox bonus whose gem value is a double, not an integer.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class GemsBonusDto : InboxBonusDto
	{
		public double Value { get; set; }
	}
}
