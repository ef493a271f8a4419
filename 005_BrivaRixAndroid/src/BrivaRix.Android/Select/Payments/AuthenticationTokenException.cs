/*
 * Thrown when the session token needed before a purchase can't be fetched; the failure is kept as
 * InnerException.
 */
using System;

namespace ZALVETIA.Android.Select.Payments
{
    public class AuthenticationTokenException : Exception
    {
        private const string ErrorMessage = "Failed to generate payment authentication token";

        public AuthenticationTokenException(Exception inner)
            : base(ErrorMessage, inner)
        {
        }
    }
}
