using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>
    /// The user's account was restored on another device, so this device's session no longer holds it.
    /// </summary>
    public class AccountRestoredOnAnotherDeviceException : AppException
    {
        public AccountRestoredOnAnotherDeviceException(string message) : base(message)
        {
        }
    }
}
