/*
 * ApiRequestException subtype built only from a ServiceMessage, adding no fields or behavior.
 */
using Slots.Common.Network.ApiResponses;

namespace Slots.Common.Exceptions
{
    public class ServerUnhandledException : ApiRequestException
    {
        public ServerUnhandledException(ServiceMessage serviceMessage) : base(serviceMessage)
        {
        }
    }
}
