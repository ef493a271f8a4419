using System;

namespace Messaging
{
    /// <summary>
    /// A raw message could not be read or its payload could not be turned into the DTO asked for.
    /// </summary>
    public class MessageConvertException : Exception
    {
        public MessageConvertException(string message)
            : base(message)
        {
        }

        public MessageConvertException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
