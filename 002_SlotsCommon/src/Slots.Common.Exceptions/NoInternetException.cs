using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// A request could not reach the server: there is no connection, or the request timed out.
    /// </summary>
    public class NoInternetException : AppException
    {
        public NoInternetException(string message) : base(message)
        {
        }
    }
}
