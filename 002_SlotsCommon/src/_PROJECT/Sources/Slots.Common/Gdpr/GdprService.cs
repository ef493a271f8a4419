/*
 * Calls the GDPR API's RemoveUserAsync and reports the outcome as a bool: true once the call
 * completes, false if it throws any AppException; other exceptions propagate.
 */
using System.Threading.Tasks;
using Slots.Common.API;

namespace Slots.Common.Gdpr
{
    public class GdprService
    {
        private readonly GdprApi _gdprApi;

        public GdprService(GdprApi gdprApi)
        {
            _gdprApi = gdprApi;
        }

        public async Task<bool> RemoveUserAsync()
        {
            try
            {
                await _gdprApi.RemoveUserAsync();
                return true;
            }
            catch (Core.AppException)
            {
                return false;
            }
        }
    }
}
