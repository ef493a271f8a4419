/*
 * AppException carrying an integer error code that is also shown in Message.
 */
namespace Slots.Common.Exceptions
{
    public class InternalSocialApiException : Core.AppException
    {
        public int ErrorCode { get; }

        public InternalSocialApiException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public override string Message
        {
            // Appends the code to the base text, so "Failed" with code 42 reads "Failed (error
            // code 42)".
            get { return $"{base.Message} (error code {ErrorCode})"; }
        }
    }
}
