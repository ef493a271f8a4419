using System;
using Slots.Common.Network.ApiResponses;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server answered a request with an error (its service message).
    /// </summary>
    public class ApiRequestException : Exception
    {
        public ApiRequestException(ServiceMessage serviceMessage)
            : base($"API error {serviceMessage?.errorCode}: {serviceMessage?.errorDescription}")
        {
            ServiceMessage = serviceMessage ?? new ServiceMessage();
        }

        public ServiceMessage ServiceMessage { get; }

        public long ErrorCode => ServiceMessage.errorCode;
    }
}
