using System;

namespace Messaging
{
    /// <summary>
    /// The messaging server refused the session given in the handshake.
    /// </summary>
    public class MessagingUnauthorizedException : MessagingException
    {
        public MessagingUnauthorizedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public string SessionId { get; set; }
    }
}
