/*
 * Request body for authentication calls, serialized under the remote class name given in
 * RpcObject. Login and pre-login requests subclass it, merge requests embed two of them, and it
 * nests social-network and install-tracking parts.
 */
using FluorineFx.Mapping;
using Slots.Common.DeviceInfo;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Authentication.Model
{
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.requests.AuthenticationRequest")]
    public class AuthenticationApiRequest : ApiRequest
    {
        public int languageId { get; set; }
        public CredentialType credentialTypeId { get; set; }
        public string credentialValue { get; set; }
        public string credentialAuthenticator { get; set; }
        public string clientVersion { get; set; }
        public ClientType clientTypeId { get; set; }
        public SocialNetworkParmetersRequestPart snAuthParametersRequest { get; set; }
        public InstallationTrackingParametersRequestPart installationTrackingParametersRequest { get; set; }
    }
}
