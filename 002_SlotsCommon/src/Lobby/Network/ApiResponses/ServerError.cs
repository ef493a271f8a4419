/*
 * Maps a remote exception type to a client object holding its numeric error code and its
 * description.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Network.ApiResponses
{
    [RpcObject("com.telrania.common.exception.TelraniaException")]
    public class ServerError
    {
        public long errorCode { get; set; }
        public string errorDescription { get; set; }
    }
}
