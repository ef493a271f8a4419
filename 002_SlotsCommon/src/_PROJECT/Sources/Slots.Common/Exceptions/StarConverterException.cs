/*
 * AppException with an integer error code, plus a public Maintenance constant that ErrorCode can
 * be compared against.
 */
using Core;

namespace Slots.Common.Exceptions
{
    public class StarConverterException : AppException
    {
        public int ErrorCode { get; }

        public StarConverterException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public const int Maintenance = -146003;
    }
}
