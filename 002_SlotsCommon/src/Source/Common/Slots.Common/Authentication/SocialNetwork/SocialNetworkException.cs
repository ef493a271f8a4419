/*
 * Application exception for social network errors, carrying a message and the inner exception.
 */
using System;
using Core;

namespace Slots.Common.Authentication.SocialNetwork
{
    public class SocialNetworkException : AppException
    {
        public SocialNetworkException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
