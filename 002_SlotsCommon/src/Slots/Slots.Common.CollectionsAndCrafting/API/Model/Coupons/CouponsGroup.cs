/*
 * Per group, holds the send and collect limits plus per-type items; no limit is enforced here.
 */
namespace Slots.Common.API.Model.Coupons
{
    public sealed class CouponsGroup
    {
        public CouponsGroupType groupId;
        public int sendLimit;
        public int collectLimit;
        public CouponTypeItem[] types;
    }
}
