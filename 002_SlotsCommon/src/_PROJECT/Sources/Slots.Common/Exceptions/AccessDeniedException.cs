/*
 * AppException subtype whose only constructor requires both a message and an inner exception.
 */
using Core;

namespace Slots.Common.Exceptions
{
    public class AccessDeniedException : AppException
    {
        public AccessDeniedException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
