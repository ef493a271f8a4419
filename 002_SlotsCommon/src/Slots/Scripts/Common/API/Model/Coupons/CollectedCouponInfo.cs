/*
 * Data for one collected coupon: sender, token, type and group ids, reward type, quantity,
 * multiplier, and whether a gift back is allowed.
 */
namespace Slots.Common.API.Model.Coupons
{
	public class CollectedCouponInfo
	{
		public string senderSnId;
		public string token;
		public int couponTypeId;
		public int groupId;
		public int giftRewardType;
		public int giftTypeId;
		public int quantity;
		public double multiplier;
		public string senderFirstName;
		public string senderLastName;
		public bool isGiftBackAllowed;
	}
}
