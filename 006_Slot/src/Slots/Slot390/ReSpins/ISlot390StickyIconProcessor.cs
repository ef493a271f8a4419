/*
 * Processes sticky icons asynchronously, animated or not and in recovery or not, and removes icons
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins
{
    public interface ISlot390StickyIconProcessor
    {
        Task ProcessStickyIconsAsync(bool isAnimated, bool isRecovery, CancellationToken token);
        void RemoveIcons();
    }
}
