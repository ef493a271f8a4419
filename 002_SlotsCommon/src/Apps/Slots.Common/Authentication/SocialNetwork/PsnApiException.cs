/*
 * Application exception for PSN service failures. The fixed message is generic, so the specific
 * cause is carried in ErrorCode.
 */
using Core;

namespace Slots.Common.Authentication.SocialNetwork
{
    public sealed class PsnApiException : AppException
    {
        public PsnApiErrorCode ErrorCode { get; private set; }

        public PsnApiException(PsnApiErrorCode errorCode) : base("PSN service error occurred")
        {
            ErrorCode = errorCode;
        }
    }
}
