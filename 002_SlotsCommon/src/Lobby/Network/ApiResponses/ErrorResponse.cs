/*
 * Error payload mapped to a remote class, adding a cause text and a numeric code to BaseResponse.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Network.ApiResponses
{
    [RpcObject("com.telrania.clientapi.common.ErrorResponse")]
    public class ErrorResponse : BaseResponse
    {
        public string cause { get; set; }
        public int code { get; set; }
    }
}
