using System;

namespace Core
{
    /// <summary>The base of the application's own errors (API, social network, resources...).</summary>
    public class AppException : Exception
    {
        public AppException() { }
        public AppException(string message) : base(message) { }
        public AppException(string message, Exception inner) : base(message, inner) { }
    }
}
