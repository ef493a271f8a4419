using System;

namespace Messaging
{
    /// <summary>
    /// The messaging connection was closed: by the client, by the server, or by an error (then Error is set).
    /// </summary>
    public class MessagingDisconnectedEventArgs : EventArgs
    {
        public MessagingDisconnectedEventArgs(bool closedByClient, Exception error)
        {
            ClosedByClient = closedByClient;
            Error = error;
        }

        public bool ClosedByClient { get; }

        public Exception Error { get; }
    }
}
