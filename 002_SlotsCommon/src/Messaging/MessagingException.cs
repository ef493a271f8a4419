using System;

namespace Messaging
{
    /// <summary>
    /// The messaging connection failed; the transport's own error is the inner exception.
    /// </summary>
    public class MessagingException : Exception
    {
        public MessagingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
