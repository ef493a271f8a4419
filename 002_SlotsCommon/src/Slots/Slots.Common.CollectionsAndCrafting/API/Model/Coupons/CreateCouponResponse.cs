/*
 * A base response with the token, sender ids, sender type and type id; CreateSendCouponResponse
 * extends it with receiver arrays.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class CreateCouponResponse
    {
        public string token;
        public string senderSnId;
        public long senderId;
        public FriendshipEstablishingType senderSnType;
        public int typeId;
    }
}
