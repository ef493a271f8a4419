namespace Slots.Common.Messaging
{
    /// <summary>
    /// Where the messaging service connects: the messaging server's endpoint.
    /// </summary>
    public class LantavexMessagingSettings
    {
        public LantavexMessagingSettings(string messagingEndpointUri)
        {
            MessagingEndpointUri = messagingEndpointUri;
        }

        public string MessagingEndpointUri { get; }
    }
}
