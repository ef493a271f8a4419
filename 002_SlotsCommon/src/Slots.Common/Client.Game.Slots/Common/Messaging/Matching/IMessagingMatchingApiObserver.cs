/*
 * Reports matching API failures; the message and the exception are optional and both default to
 * null.
 */
using System;
namespace Messaging.Matching
{
    public interface IMessagingMatchingApiObserver
    {
        void Error(MessagingMatchingApiError error, string message = null, Exception e = null);
    }
}
