/*
 * Adapts a social network friend record to the app's user interfaces. It passes names and the ID
 * through and leaves image and token null. It chooses an avatar URL between the friend's own
 * picture and a size-based fallback function.
 */
using System;
using Facebook.Common.Model;
using Monosyne;
using Slots.Common.API;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class FacebookUser : ISocialNetworkUser, IUser
    {
        private readonly FacebookFriend _facebookFriend;
        private readonly Func<Size, string> _avatarUriFunc;
        
        public string Id => _facebookFriend.Id;
        public string SnId => _facebookFriend.Id; //SN ID soesn't known on client so just use ID from social network
        public string FirstName => _facebookFriend.FirstName;
        public string LastName => _facebookFriend.LastName;
        public FriendshipEstablishingType FriendshipType => FriendshipEstablishingType.ViaSocialNetwork;
        public string UserImage => null;
        public bool InviteHasAllreadySent { get; set; }
        public string FullName => _facebookFriend.FullName;
        public string Token => null;

        public string GetAvatarUri(Size size)
        {
            // The fallback is used when SnId parses as a long or when no picture URL exists. SnId
            // "1234" uses the function even when a picture is set, while "a1" with a picture
            // returns that picture. A null function makes the fallback result null.
            return long.TryParse(SnId, out _) || _facebookFriend.PictureUrl == null ? _avatarUriFunc?.Invoke(size) : _facebookFriend.PictureUrl;
        }

        public FacebookUser(FacebookFriend facebookFriend, Func<Size, string> avatarUriFunc)
        {
            if (facebookFriend == null) throw new ArgumentNullException(nameof(facebookFriend));
            _facebookFriend = facebookFriend;
            _avatarUriFunc = avatarUriFunc;
        }
    }
}
