/*
 * Pairs a social network friend with whether a gift was received and a level.
 */
namespace Slots.Common.Authentication.SocialNetwork
{
    public class SocialNetworkFriendWithGiftStatus
    {
        public SocialNetworkFriend Friend { get; set; }
        public bool HasReceivedGift { get; set; }
        public int Level { get; set; }
    }
}
