/*
 * Lists the lifecycle states of a messaging client, from Created (the default value 0) through
 * Disconnected.
 */
namespace Messaging
{
    public enum MessagingClientState
    {
        Created,
        Connecting,
        Connected,
        ConnectionInterrupted,
        Reconnecting,
        Reconnected,
        Disconnecting,
        Disconnected,
    }
}
