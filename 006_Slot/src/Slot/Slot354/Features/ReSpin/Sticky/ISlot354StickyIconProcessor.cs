/*
 * Processes Slot354 sticky icons, optionally animated and in recovery mode, and removes them
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky
{
    public interface ISlot354StickyIconProcessor
    {
        Task ProcessStickyIconsAsync(
            bool isAnimated,
            bool isRecovery,
            CancellationToken token
        );

        void RemoveIcons();
    }
}
