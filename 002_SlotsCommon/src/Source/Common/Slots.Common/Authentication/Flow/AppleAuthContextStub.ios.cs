/*
 * Placeholder Apple sign-in context. Both authentication calls throw NotImplementedException
 * synchronously, because the methods are not async, instead of returning a faulted task; the
 * record migration does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Authentication.Flow
{
    public class AppleAuthContextStub : IAppleAuthContext
    {
        public Task<AppleUserInfo> AuthenticateAsync(CancellationToken cancellationToken)
        {
            throw new NotImplementedException("Apple sign in is not available on this platform");
        }

        public Task<bool> IsAuthenticated(CancellationToken token)
        {
            throw new NotImplementedException();
        }
        public void MigrateUserInfoStorageRecords()
        {
        }
    }
}
