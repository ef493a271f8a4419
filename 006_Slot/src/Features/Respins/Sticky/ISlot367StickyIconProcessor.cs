/*
 * Drives Slot367 respin sticky icons: processing, adding, revealing and removing them, and showing
 * them per lion side, including one side after the other.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    public interface ISlot367StickyIconProcessor
    {
        Task ProcessStickyIconsAsync(
            bool isRespinTrigger,
            bool isRecovery,
            CancellationToken token
        );

        Task AddStickyIconsAsync(bool isRespinTrigger, CancellationToken token);

        Task RevealStickyIconsAsync(
            bool isRecovery,
            CancellationToken token
        );

        /// <summary>
        /// Synchronous, unlike every other member here.
        /// </summary>
        void RemoveIcons();

        Task ShowStickyForRightAfterLeftAsync(CancellationToken token);

        Task ShowStickyForLeftAfterRightAsync(CancellationToken token);

        Task ShowStickyForLeftAsync(CancellationToken token);

        Task ShowStickyForRightAsync(CancellationToken token);
    }
}
