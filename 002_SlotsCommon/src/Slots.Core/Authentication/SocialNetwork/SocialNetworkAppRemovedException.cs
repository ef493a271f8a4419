/*
 * Exception subtype of SocialNetworkException that passes its message and inner exception to the
 * base.
 */
using System;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class SocialNetworkAppRemovedException : SocialNetworkException
    {
        public SocialNetworkAppRemovedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
