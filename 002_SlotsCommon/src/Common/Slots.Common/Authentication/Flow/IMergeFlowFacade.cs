/*
 * Looks up merge information between accounts and performs the merge, all asynchronously with
 * cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Authentication.Model;
using Slots.Common.Authentication.OneConnect;
using Slots.Common.Authentication.SocialNetwork;

namespace Slots.Common.Authentication.Flow
{
    public interface IMergeFlowFacade
    {
        /// <summary>
        /// Takes the user info from each identity provider plus an optional mergeDirection; the
        /// second overload takes only a credential type.
        /// </summary>
        Task<MergeFlowResult> GetMergeInfoAsync(
            SocialNetworkUserInfo userInfo,
            OneConnectUserInfo oneConnectUserInfo,
            AppleUserInfo appleUserInfo,
            GoogleUserInfo googleUserInfo,
            CancellationToken token,
            CredentialType? mergeDirection);

        Task<MergeFlowResult> GetMergeInfoAsync(CredentialType credentialType, CancellationToken token);

        /// <summary>
        /// Merges for the credential that was last tried for login and returns whether the merge
        /// succeeded.
        /// </summary>
        Task<bool> MergeAsync(CredentialType lastCredentialTryToLogin, CancellationToken token);
    }
}
