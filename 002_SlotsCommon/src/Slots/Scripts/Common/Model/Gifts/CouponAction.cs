/*
 * Coupon operations, with None as the default value 0.
 */
namespace Slots.Common.Lobby.Model.Gifts
{
	public enum CouponAction
	{
		None,
		GetFriends,
		GetCoupons,
		CreateCoupon,
		Send,
		Collect,
		SendAndCollect,
		Delete
	}
}
