/*
 * Base authentication request with language, credential type, value and authenticator, and client
 * version and type. It also nests the social-network and install-tracking parts.
 */
using Slots.Common.Authentication.Model;
using Slots.Common.DeviceInfo;

namespace Slots.Common.API.Model.UserService
{
    public class AuthenticationApiRequest
    {
        public int languageId { get; set; }
        public CredentialType credentialTypeId { get; set; }
        public string credentialValue { get; set; }
        public string credentialAuthenticator { get; set; }
        public string clientVersion { get; set; }
        public ClientType clientTypeId { get; set; }
        public SocialNetworkParametersRequestPart snAuthParametersRequest { get; set; }
        public InstallationTrackingParametersRequestPart installationTrackingParametersRequest { get; set; }
    }
}
