/*
 * A sealed coupon record made of public fields for the sender, token, group, reward type, gift
 * type, quantity, multiplier and gift-back permission, plus one computed sender id.
 */
using Slots.Common.Lobby.Model.Gifts;

namespace Slots.Common.API.Model.Coupons
{
    public sealed class Coupon
    {
        public long senderId;
        public string senderSnId;
        public SenderSnType senderSnType;
        public string token;
        public CouponsGroupType groupId;
        public CouponType giftRewardType;
        public ZALVETIA.Common.Managers.Inbox.CouponsGiftType giftTypeId;
        public long quantity;
        public double multiplier;
        public string senderFirstName;
        public string senderLastName;
        public bool isGiftBackAllowed;

        public string SenderRealId
        {
            get
            {
                // Picks the id by sender type: the senderSnId string for ViaSocialNetwork, the
                // numeric senderId as text for ViaInternalSocialService (for example 42 gives
                // "42"), and an empty string for any other value. An empty result therefore means
                // neither known type matched.
                switch (senderSnType)
                {
                    case SenderSnType.ViaSocialNetwork:
                        return senderSnId;
                    case SenderSnType.ViaInternalSocialService:
                        return senderId.ToString();
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
