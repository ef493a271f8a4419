using System;

namespace Core
{
    /// <summary>The server gave no (usable) answer: the connection failed, timed out, or the answer was empty.</summary>
    public class NoResponseException : AppException
    {
        public NoResponseException(string message) : base(message) { }
        public NoResponseException(string message, Exception inner) : base(message, inner) { }
    }
}
