/*
 * Inbox bonus with a CoinsAmout value and a CreatedTs timestamp, both long.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class CoinsInboxBonusDto: InboxBonusDto
	{
		public long CoinsAmout { get; set; }
		public long CreatedTs { get; set; }
	}
}
