using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The server is in maintenance: it answers no requests until the maintenance is over.
    /// </summary>
    public class MaintenanceModeException : AppException
    {
        public MaintenanceModeException(string message) : base(message)
        {
        }
    }
}
