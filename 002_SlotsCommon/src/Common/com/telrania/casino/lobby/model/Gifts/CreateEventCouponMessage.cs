/*
 * Reply naming the coupon type id created for an event.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Gifts
{
	[RpcObject("com.telrania.casino.messages.response.CreateEventCouponMessage")]
	public class CreateEventCouponMessage
	{
		public int couponTypeId { get; set; }
	}
}
