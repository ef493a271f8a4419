/*
 * An IShareCommunicator that never shares: CanShare is false, and every ShareAsync call completes
 * at once with false.
 */
using System.Threading.Tasks;

namespace Slots.Common.Share
{
    public class ShareCommunicatorStub : IShareCommunicator
    {
        public bool CanShare => false;

        public Task<bool> ShareAsync(ShareTextRequest request)
        {
            return Task.FromResult(false);
        }
    }
}
