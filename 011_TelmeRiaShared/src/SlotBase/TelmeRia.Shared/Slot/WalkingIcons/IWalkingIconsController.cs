/*
 * The walking icons lifecycle: creating and moving run asynchronously under a cancellation token,
 * while removal is synchronous.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.WalkingIcons
{
    public interface IWalkingIconsController
    {
        Task CreateIconsAsync(CancellationToken token);
        Task MoveIconsAsync(CancellationToken token);
        void RemoveIcons();
    }
}
