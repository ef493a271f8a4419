using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// A social network call was refused because the user signed in with limited access (a limited login).
    /// </summary>
    public class SocialNetworkLimitedAccessException : SocialNetworkException
    {
        public SocialNetworkLimitedAccessException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
