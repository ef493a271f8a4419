using System;

namespace Core
{
    /// <summary>The server gave no usable answer (no connection, or an answer that cannot be used).</summary>
    public class NoResponseException : AppException
    {
        public NoResponseException(string message) : base(message) { }
        public NoResponseException(string message, Exception inner) : base(message, inner) { }
    }
}
