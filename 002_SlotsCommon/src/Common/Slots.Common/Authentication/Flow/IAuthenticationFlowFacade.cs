/*
 * Runs the authentication flow: a pre-login step, login with a credential type with needMerge and
 * forced flags, logout, and migration of stored Apple user info records.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Authentication.Model;

namespace Slots.Common.Authentication.Flow
{
    public interface IAuthenticationFlowFacade
    {
        Task<LoginFlowResult> LoginWithAsync(CredentialType credentialType, bool needMerge, bool forced, CancellationToken token);
        Task LogoutAsync(CancellationToken token);
        Task<LoginFlowResult> PreLoginFlowAsync(CancellationToken token);
        void MigrateAppleUserInfoStorageRecords();
    }
}
