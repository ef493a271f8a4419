/*
 * Describes a user's identity, profile, token, level and avatar.
 */
using Monosyne;
using Slots.Common.API;

namespace Slots.Common.Authentication
{
    public interface IUser
    {
        string Id { get; }
        long UserId { get; }
        string SnId { get; }
        string FullName { get; }
        string FirstName { get; }
        string LastName { get; }
        FriendshipEstablishingType FriendshipType { get; }
        string UserImage { get; }
        /// <summary>
        /// InviteHasAllreadySent is the only member with a setter, so callers can mark on the user
        /// that an invite was sent.
        /// </summary>
        bool InviteHasAllreadySent { get; set; }


        string Token { get; }
        /// <summary>
        /// The avatar uri is built for the requested Size.
        /// </summary>
        string GetAvatarUri(Size size);
        string CountryCode { get; }
        
        string Gender { get; }
        string ProfileStatus { get; }

        /// <summary>
        /// Registration date in millis since 1970. On some devices can be null;
        /// </summary>
        long? RegistrationDateInMillis { get; }
        string Avatar { get; }
        int Level { get; }
    }
}
