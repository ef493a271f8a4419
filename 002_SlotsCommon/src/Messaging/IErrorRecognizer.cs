using System;

namespace Messaging
{
    /// <summary>
    /// Tells what a failed connect means: the exception to report, and whether trying again can help.
    /// </summary>
    public interface IErrorRecognizer
    {
        CategorizeResult Categorize(MessagingException messagingException);
    }

    public class CategorizeResult
    {
        public CategorizeResult(Exception exception, bool isFatal)
        {
            Exception = exception;
            IsFatal = isFatal;
        }

        public Exception Exception { get; }

        /// <summary>
        /// True when another attempt would fail the same way (the session is refused): reconnecting stops.
        /// </summary>
        public bool IsFatal { get; }
    }
}
