/*
 * Builds the coupon event request, sending the sharing coupon type as its underlying integer
 * value.
 */
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Lobby.Model;
using Slots.Common.Lobby.Model.Gifts;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
		public ApiRequest CreateCouponEvent(SharingCouponType couponTypeType)
		{
			return new CreateEventCouponRequest
			{
				eventType = (int) couponTypeType
			};
		}
	}
}
