/*
 * Inbox entry for a store coupon, keyed by the coupon's id instead of InboxId, which is never
 * assigned and stays 0. Name, coupon name and type are copied from the model, which also stays
 * reachable through the public StoreCoupon field.
 */
using Slots.Common.API.Model.StoreCoupon;
using Monosyne;

namespace Slots.Common.Entities.Inbox.StoreCoupon
{
    public class StoreCouponEntity : IInboxEntity
    {
        public readonly StoreCouponModel StoreCoupon;
        public long CouponId { get; }
        public string CouponName { get; }
        public StoreCouponType CouponTypeId { get; }
        public long InboxId { get; }
        public string SenderId { get; }
        public string Name { get; }
        public InboxItemState State { get; set; }
        public double Value { get; }
        public bool IsAppliedByUser { get; }

        public StoreCouponEntity(StoreCouponModel storeCoupon, string userFirstName)
        {
            StoreCoupon = storeCoupon;
            CouponId = storeCoupon.couponId;
            Name = userFirstName;
            CouponName = storeCoupon.name;
            CouponTypeId = storeCoupon.typeId;
        }
        /// <summary>
        /// Only another coupon entry with the same CouponId matches; state is ignored.
        /// </summary>
        public bool Equals(IInboxEntity other) => other is StoreCouponEntity t && CouponId == t.CouponId;
        public int CompareTo(IInboxEntity other)
        {
            if (other is StoreCouponEntity t)
            {
                // Example: CouponId 12 against 5 gives 7, so this entry sorts after.
                var result = CouponId - t.CouponId;
                return (int)result;
            }
            return -1;
        }
        public string GetAvatarUri(Size size) => null;        
    }
}
