/*
 * Updates the social-network parameters for one credential type within a session.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.API.Model.UserService
{
    public class UpdateAuthPropertiesRequest
    {
        public SocialNetworkParametersRequestPart snAuthParametersRequest;
        public CredentialType credentialTypeId;
        public ApiSessionInfo sessionInfo;
    }
}
