/*
 * Holds a social network friend's name and id. Avatar URIs for a requested size are produced by
 * calling the function supplied at construction, and ToString shows only the name.
 */
using System;
using Monosyne;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class SocialNetworkFriend
    {
        private readonly Func<Size, string> _avatarUriFunc;

        public string Name { get; set; }
        public string Id { get; set; }

        public string GetAvatarUri (Size size)
        {
            return _avatarUriFunc.Invoke (size);
        }

        public SocialNetworkFriend (Func<Size, string> func)
        {
            _avatarUriFunc = func;
        }

        public override string ToString()
        {
            return string.Format("SocialNetworkFriend (Name: {0})", Name);
        }
    }
}
