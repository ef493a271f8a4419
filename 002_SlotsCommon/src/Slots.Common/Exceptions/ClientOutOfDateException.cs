using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server answered that this client's version is out of date (error 1: a newer version is live;
    /// -10: this version is no longer served, the update is required).
    /// </summary>
    public class ClientOutOfDateException : AppException
    {
        public ClientOutOfDateException(bool updateIsRequired = false)
            : base(updateIsRequired ? "The client is out of date: the update is required" : "The client is out of date")
        {
            UpdateIsRequired = updateIsRequired;
        }

        public bool UpdateIsRequired { get; }
    }
}
