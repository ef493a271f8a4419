/*
 * Holds a Json.NET token as a message payload, fixed at construction.
 */
using Newtonsoft.Json.Linq;

namespace Slots.Common.Messaging
{
    public class JsonPayload
    {
        public readonly JToken Token;

        public JsonPayload(JToken token)
        {
            Token = token;
        }
    }
}
