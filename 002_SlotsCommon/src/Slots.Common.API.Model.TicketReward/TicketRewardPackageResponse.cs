/*
 * Reply giving the id of a ticket reward package.
 */
namespace Slots.Common.API.Model.TicketReward
{
	public class TicketRewardPackageResponse
	{
		public int TicketPackageId { get; set; }
	}
}
