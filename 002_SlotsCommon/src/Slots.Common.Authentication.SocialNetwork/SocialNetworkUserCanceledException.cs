using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    /// <summary>
    /// The user canceled the social network's sign-in or dialog.
    /// </summary>
    public class SocialNetworkUserCanceledException : SocialNetworkException
    {
        public SocialNetworkUserCanceledException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
