/*
 * One REST message with string Id and Type. Payload is kept as an unparsed Json.NET JToken, so
 * callers must convert it themselves.
 */
using Newtonsoft.Json.Linq;

namespace Slots.Common.API.Model.MessagingRest
{
    public class RestMessageDto
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public JToken Payload { get; set; }
    }
}
