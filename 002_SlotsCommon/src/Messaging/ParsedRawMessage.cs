namespace Messaging
{
    /// <summary>
    /// A raw message of the transport with its id, its type and its payload read out, the payload not yet turned into a DTO.
    /// </summary>
    public class ParsedRawMessage<TRawMessage, TRawPayload>
    {
        public ParsedRawMessage(string messageId, string messageType, TRawPayload rawPayload, TRawMessage rawMessage)
        {
            MessageId = messageId;
            MessageType = messageType;
            RawPayload = rawPayload;
            RawMessage = rawMessage;
        }

        public string MessageId { get; }

        public string MessageType { get; }

        public TRawPayload RawPayload { get; }

        public TRawMessage RawMessage { get; }
    }
}
