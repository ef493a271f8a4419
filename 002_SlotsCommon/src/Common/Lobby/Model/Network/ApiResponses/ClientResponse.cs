/*
 * Wraps a server reply, mapped by RpcObject to a remote class name, holding the result payload and
 * a service message. The error flag, code and description all come from that service message.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Network.ApiResponses
{
    [RpcObject("com.telrania.casino.common.messages.responses.ClientResponse")]
    public class ClientResponse
    {
        public object result { get; set; }
        public ServiceMessage service { get; set; }
        
        /// <summary>
        /// A null service and codes 0 to 4 count as success. For example, errorCode 5 gives true
        /// and errorCode 3 gives false.
        /// </summary>
        public bool IsError
        {
            get
            {
                return service != null
                    && service.errorCode != 0
                    && service.errorCode != 1
                    && service.errorCode != 2
                    && service.errorCode != 3
                    && service.errorCode != 4;
            }
        }
        
        public long ErrorCode
        {
            get
            {
                return service != null ? service.errorCode : 0;
            }
        }

        public string ErrorDescription
        {
            get
            {
                // A null description falls back to a success text with the code, e.g. code 2 gives
                // "Successful! Code: 2".
                return service != null
                    ? (service.errorDescription ?? string.Format("Successful! Code: {0}", service.errorCode))
                    : "No Error";
            }
        }
    }
}
