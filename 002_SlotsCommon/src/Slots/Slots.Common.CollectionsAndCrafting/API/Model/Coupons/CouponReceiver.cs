/*
 * Identifies a receiver by numeric id, social id string and friendship-establishing type.
 */
namespace Slots.Common.API.Model.Coupons
{
    public sealed class CouponReceiver
    {
        public long id;
        public string snId;
        public FriendshipEstablishingType snType;
    }
}
