/*
 * AppException with a public readonly long error code; the inner exception is optional and
 * defaults to null.
 */
using Core;

namespace Slots.Common.Exceptions
{
    public class RequestAbortedException : AppException
    {
        public readonly long ErrorCode;

        public RequestAbortedException(long errorCode, string message, System.Exception inner = null) :
            base(message, inner)
        {
            ErrorCode = errorCode;
        }
    }
}
