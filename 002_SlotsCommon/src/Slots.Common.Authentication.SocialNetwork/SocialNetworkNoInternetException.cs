using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// A social network call failed for want of a connection.
    /// </summary>
    public class SocialNetworkNoInternetException : SocialNetworkException
    {
        public SocialNetworkNoInternetException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
