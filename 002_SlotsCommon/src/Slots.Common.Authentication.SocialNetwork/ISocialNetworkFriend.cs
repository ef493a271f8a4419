/*
 * A social network friend with an id, name parts, a full name and an avatar URI for each size.
 */
using Monosyne;

namespace Slots.Common.Authentication.SocialNetwork
{
    public interface ISocialNetworkFriend
    {
        string Id { get; }
        string FirstName { get; }
        string LastName { get; }
        string FullName { get; }

        string GetAvatarUri(Size size);
    }
}
