using Slots.Common.Helpers;

namespace Slots.Common.API.Model.Coupons
{
    /// <summary>
    /// Describes various methods, when two friends establish requests
    /// </summary>
    public enum FriendshipEstablishingType
    {
        /// <summary>
        /// Users as friend through social network
        /// </summary>
        ViaSocialNetwork = 2,

        /// <summary>
        /// Two friends as friend through our internal social service
        /// </summary>
        ViaInternalSocialService = 5,
    }
}
