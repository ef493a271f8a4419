/*
 * Processes Slot366 respin sticky icons asynchronously, flagged for start or recovery, with a
 * synchronous Cleanup.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky
{
    public interface ISlot366StickyIconProcessor
    {
        Task ProcessStickyIconsAsync(
            bool isStartOrRecovery,
            CancellationToken token
        );

        void Cleanup();
    }
}
