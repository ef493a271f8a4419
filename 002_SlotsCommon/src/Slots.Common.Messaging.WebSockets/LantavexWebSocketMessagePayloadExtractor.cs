/*
 * Turns a WebSocket message into a LantavexJsonMessageDto by parsing its text payload with
 * Json.NET, and rejects binary messages with a MessageConvertException.
 */
using JetBrains.Annotations;
using Messaging;
using Newtonsoft.Json;
using WebSockets;

namespace Slots.Common.Messaging.WebSockets
{
    [UsedImplicitly]
    public class LantavexWebSocketMessagePayloadExtractor : IRawMessagePayloadExtractor<WebSocketMessage, LantavexJsonMessageDto>
    {
        public LantavexJsonMessageDto GetRawPayload(WebSocketMessage rawMessage)
        {
            if (rawMessage.IsTextMessage)
            {
                return JsonConvert.DeserializeObject<LantavexJsonMessageDto>(rawMessage.TextPayload);
            }

            // Any message that is not text ends here; binary content is never decoded.
            throw new MessageConvertException("Can't deserialize JSON payload from binary WebSocketMessage");
        }
    }
}
