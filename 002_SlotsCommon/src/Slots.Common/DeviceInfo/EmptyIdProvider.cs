/*
 * Supplies an advertising ID that is always an already-completed empty string.
 */
using System.Threading.Tasks;
using UserService.Authentication;

namespace Slots.Common.DeviceInfo
{
    public class EmptyIdProvider : IAdvertisingIdProvider
    {
        public Task<string> GetAdvertisingIdAsync()
        {
            return Task.FromResult("");
        }
    }
}
