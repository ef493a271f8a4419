/*
 * Authentication flow failures wrap an inner exception with an empty message. The user-cancelled
 * variant derives from the general one, so a catch block for it must come first to handle it
 * separately.
 */
using System;
using Core;

namespace Slots.Common.Authentication.Flow
{
    public class AuthenticationFlowUserCanceledException : AuthenticationFlowException
    {
        public AuthenticationFlowUserCanceledException(Exception innerException) : base(innerException)
        {
        }
    }

    public class AuthenticationFlowException : AppException
    {
        public AuthenticationFlowException(Exception innerException) : base(string.Empty, innerException)
        {
        }
    }
}
