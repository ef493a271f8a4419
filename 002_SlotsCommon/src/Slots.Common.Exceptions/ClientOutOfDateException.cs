using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server no longer serves this version of the client: an update is offered, or, when UpdateIsRequired,
    /// demanded (the legacy-url answer).
    /// </summary>
    public class ClientOutOfDateException : AppException
    {
        public ClientOutOfDateException() : this(false)
        {
        }

        public ClientOutOfDateException(bool updateIsRequired) : base("The client is out of date")
        {
            UpdateIsRequired = updateIsRequired;
        }

        public bool UpdateIsRequired { get; }
    }
}
