/*
 * Request that resends social-network profile details together with the credential type they
 * belong to, outside a full authentication request.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Authentication.Model
{
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.requests.UpdateAuthPropertiesRequest")]
    public class UpdateAuthPropertiesRequest : ApiRequest
    {
        public SocialNetworkParmetersRequestPart snAuthParametersRequest { get; set; }

        public CredentialType credentialTypeId { get; set; }
    }
}
