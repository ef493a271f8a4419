using System;

namespace Slots.Common.TelraniaSocialNetwork
{
    /// <summary>
    /// A known error of the social network server (see AllowedPsnErrorCodes), with its code.
    /// </summary>
    public class PsnException : Exception
    {
        public PsnException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
