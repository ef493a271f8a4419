/*
 * Holds a service response's error code and description; a new instance starts with code 0 and no
 * description.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Slots.Common.Models;

namespace Slots.Common.Network.ApiResponses
{
    public class ServiceMessage
    {
        public ServiceMessage()
        {
            errorCode = 0;
            errorDescription = null;
        }

        public long errorCode { get; set; }
        public string errorDescription { get; set; }
    }
}
