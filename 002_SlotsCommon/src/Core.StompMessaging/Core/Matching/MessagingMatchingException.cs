/*
 * Matching failure that keeps the raw response text and the parsed reply when they are available.
 * Both are null when it wraps a transport, status, read or deserialization error.
 */
using System;
using Nucleus;

namespace Messaging.Matching
{
    public class MessagingMatchingException : CommunicationException
    {
        public MessagingMatchingException(string message, string responseString, MessagingMatchResponse response, Exception innerException)
            : base(message, innerException)
        {
            ResponseString = responseString;
            Response = response;
        }


        public string ResponseString { get; }
        public MessagingMatchResponse Response { get; }
    }
}
