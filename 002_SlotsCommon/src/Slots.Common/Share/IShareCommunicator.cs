/*
 * Reports whether sharing is available and shares a text request asynchronously, returning a bool.
 */
namespace Slots.Common.Share
{
    using System.Threading.Tasks;

    public interface IShareCommunicator
    {
        bool CanShare { get; }

        Task<bool> ShareAsync(ShareTextRequest request);
    }
}
