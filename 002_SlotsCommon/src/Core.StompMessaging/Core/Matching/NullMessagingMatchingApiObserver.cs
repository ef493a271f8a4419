/*
 * Observer that ignores every matching error, for use when no error reporting is wanted.
 */
using System;
using Messaging.Matching;

namespace Messaging.Matching
{
    public class NullMessagingMatchingApiObserver : IMessagingMatchingApiObserver
    {
        public void Error(MessagingMatchingApiError error, string message = null, Exception e = null)
        {
        }
    }
}
