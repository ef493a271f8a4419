/*
 * Adapts a Facebook friend record to the ISocialNetworkFriend interface. The id and name
 * properties are forwarded, and avatar lookup is delegated to a caller-supplied function.
 */
using System;
using Facebook.Common.Model;
using Monosyne;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class FacebookNetworkFriend : ISocialNetworkFriend
    {
        private readonly FacebookFriend _facebookFriend;
        private readonly Func<Size, string> _avatarUriFunc;

        public string Id
        {
            get { return _facebookFriend.Id; }
        }

        public string FirstName
        {
            get { return _facebookFriend.FirstName; }
        }

        public string LastName
        {
            get { return _facebookFriend.LastName; }
        }

        public string FullName
        {
            get { return _facebookFriend.FullName; }
        }

        public string GetAvatarUri(Size size)
        {
            // The avatar function is optional; without one, every size yields null.
            return _avatarUriFunc != null ? _avatarUriFunc(size) : null;
        }

        public FacebookNetworkFriend(FacebookFriend facebookFriend, Func<Size, string> avatarUriFunc)
        {
            // The friend is required because every property reads through it. The avatar function
            // may be null.
            if (facebookFriend == null) throw new ArgumentNullException("facebookFriend");
            _facebookFriend = facebookFriend;
            _avatarUriFunc = avatarUriFunc;
        }
    }
}
