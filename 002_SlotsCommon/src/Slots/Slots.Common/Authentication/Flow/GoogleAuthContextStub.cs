/*
 * Google sign-in placeholder whose two methods both throw NotImplementedException; through
 * GetGoogleUserInfo this surfaces wrapped in an AuthenticationFlowException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Authentication.Flow
{
    public class GoogleAuthContextStub : IGoogleAuthContext
    {
        public Task<GoogleUserInfo> AuthenticateAsync(CancellationToken cancellationToken)
        {
            throw new NotImplementedException("Google sign in is not available on this platform");
        }

        public Task<bool> IsAuthenticated(CancellationToken token)
        {
            throw new NotImplementedException();
        }
    }
}
