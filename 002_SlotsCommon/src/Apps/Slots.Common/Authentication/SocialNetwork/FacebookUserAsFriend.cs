/*
 * Wraps a SocialNetworkUserInfo as an ISocialNetworkFriend. Id and names pass through, FullName is
 * built here with a fallback, and avatar URIs come from an optional function.
 */
using System;
using Monosyne;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class FacebookUserAsFriend : ISocialNetworkFriend
    {
        private readonly SocialNetworkUserInfo _userInfo;
        private readonly Func<Size, string> _avatarUriFunc;

        public string Id
        {
            get { return _userInfo.Id; }
        }

        public string FirstName
        {
            get { return _userInfo.FirstName; }
        }

        public string LastName
        {
            get { return _userInfo.LastName; }
        }

        public string FullName
        {
            get 
            {
                // Missing parts format as empty, and Trim drops the stray space. FirstName "Ann"
                // with a null LastName gives "Ann", while both null or empty gives "", which falls
                // back to "You".
                string name = string.Format("{0} {1}", FirstName, LastName).Trim();
                return string.IsNullOrEmpty(name) ? "You" : name;
            }
        }

        public string GetAvatarUri(Size size)
        {
            // Without an avatar function, every size yields null.
            return _avatarUriFunc != null ? _avatarUriFunc(size) : null;
        }

        public FacebookUserAsFriend(SocialNetworkUserInfo userInfo, Func<Size, string> avatarUriFunc)
        {
            if (userInfo == null) throw new ArgumentNullException("userInfo");
            _userInfo = userInfo;
            _avatarUriFunc = avatarUriFunc;
        }
    }
}
