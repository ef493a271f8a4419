/*
 * Holds the id, the type and the raw JSON payload token of one incoming message.
 */
using Newtonsoft.Json.Linq;

namespace Slots.Common.Messaging
{
    public class LantavexJsonMessageDto
    {
        public string id;
        public string type;
        public JToken payload;
    }
}
