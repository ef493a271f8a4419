using System;
using System.Net;

namespace Slots.Common.Network
{
    /// <summary>
    /// A request to a server that did not give a usable answer: the address asked and the HTTP status it answered with.
    /// </summary>
    public class NetworkException : Exception
    {
        public NetworkException(string message, Exception innerException, string uri, HttpStatusCode? statusCode)
            : base(message, innerException)
        {
            Uri = uri;
            StatusCode = statusCode;
        }

        public string Uri { get; }

        public HttpStatusCode? StatusCode { get; }
    }
}
