namespace Messaging
{
    /// <summary>
    /// A message of the messaging server: its id, its type (the subscription key) and its payload.
    /// </summary>
    public class Message<TPayload>
    {
        public Message(string id, string type, TPayload payload)
        {
            Id = id;
            Type = type;
            Payload = payload;
        }

        public string Id { get; }

        public string Type { get; }

        public TPayload Payload { get; }
    }
}
