using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The social network refused the sign-in: the call was unauthorized, or the user info holds no token.
    /// </summary>
    public class SocialNetworkAuthException : SocialNetworkException
    {
        public SocialNetworkAuthException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
