using Core;

namespace Slots.Common.Exceptions
{
    /// <summary>The server answered that the player's account was restored on another device (error -55).</summary>
    public class AccountRestoredOnAnotherDeviceException : AppException
    {
        public AccountRestoredOnAnotherDeviceException(string message)
            : base(message)
        {
        }
    }
}
