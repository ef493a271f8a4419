/*
 * Builds the two requests for restoring an unauthenticated account. The first asks for a restore
 * token by email; the second presents that token together with a standalone authentication
 * request. Both send the stored AuthenticationGuid as the credential value.
 */
using System;

namespace Slots.Common.Network.ApiRequests
{
    public partial class RequestFactory
    {
        public UnauthenticatedAccountRestoreTokenRequest SendRequestForToken(string email)
        {
            return new UnauthenticatedAccountRestoreTokenRequest
            {
                email = email,
                credentialValue = _userSettings.AuthenticationGuid,
            };
        }

        public RestoreUnauthenticatedAccountRequest RestoreAccount(String token)
        {
            // Reuses the shared authentication builder, so the restore carries the same
            // installation tracking and client details as a standalone login.
            var authenticationRequest = CreateAuthRequest<Slots.Common.Authentication.Model.AuthenticationApiRequest>(_deviceInfo.StandaloneClientType);
            authenticationRequest.credentialTypeId = Slots.Common.Authentication.Model.CredentialType.Standalone;
            authenticationRequest.credentialValue = _userSettings.AuthenticationGuid;
            return new RestoreUnauthenticatedAccountRequest
            {
                restoringToken = token,
                authenticationInfo = authenticationRequest
            };
        }
    }
}
