/*
 * AppException subtype with a message and an optional inner exception, nothing more.
 */
using Core;

namespace Slots.Common.Exceptions
{
    public class ResourceException : AppException
    {
        public ResourceException(string message, System.Exception inner = null) : base(message, inner)
        {
        }
    }
}
