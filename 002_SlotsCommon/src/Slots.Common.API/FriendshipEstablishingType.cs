/*
 * Two values; ViaSocialNetwork is first, so it is the default (zero).
 */
namespace Slots.Common.API
{
    public enum FriendshipEstablishingType
    {
        ViaSocialNetwork,
        ViaInternalSocialService
    }
}
