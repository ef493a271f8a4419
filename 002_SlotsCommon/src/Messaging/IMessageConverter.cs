using System;

namespace Messaging
{
    /// <summary>
    /// Reads raw messages of the transport: their id and type first, then the payload as the DTO a subscriber asks for.
    /// </summary>
    public interface IMessageConverter<TRawMessage, TRawPayload>
    {
        ParsedRawMessage<TRawMessage, TRawPayload> GetParsedRawMessage(TRawMessage rawMessage);

        object GetMessageObject(ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage, Type payloadType, Type messageOfPayloadType);

        object GetPayloadObject(ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage, Type payloadType);

        TPayload GetPayload<TPayload>(ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage);
    }
}
