namespace Messaging
{
    /// <summary>
    /// Takes the payload (the message envelope) out of a raw message of the transport.
    /// </summary>
    public interface IRawMessagePayloadExtractor<in TRawMessage, out TRawPayload>
    {
        TRawPayload GetRawPayload(TRawMessage rawMessage);
    }
}
