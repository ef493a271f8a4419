/*
 * Pre-login variant of the authentication request, with the same fields and told apart only by its
 * RpcObject name.
 */
using FluorineFx.Mapping;
using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Authentication.Model
{
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.requests.PreLoginRequest")]
    public class PreLoginApiRequest : AuthenticationApiRequest
    {
    }
}
