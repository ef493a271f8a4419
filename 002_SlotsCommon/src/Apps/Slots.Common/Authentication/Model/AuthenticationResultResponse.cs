/*
 * Authentication result from the server: session info, whether this was a first login, a welcome
 * bonus multiplier, a status id and a default balance.
 */
using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Authentication.Model
{
    [RpcObject("com.telrania.clientapi.services.usmodule.contract.responses.AuthenticationResultResponse")]
    public class AuthenticationResultResponse : BaseResponse
    {
        public ApiSessionInfo sessionInfo { get; set; }
        public bool firstLogin { get; set; }
        public double welcomeBonusMultiplier { get; set; }
        public int trsStatusId { get; set; }
        public double defaultBalance { get; set; }
    }
}
