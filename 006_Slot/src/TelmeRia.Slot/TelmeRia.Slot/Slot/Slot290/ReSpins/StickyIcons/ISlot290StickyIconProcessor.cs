/*
 * Processes a sticky icon at one reels position asynchronously, cancellable by token.
 */
using Monosyne;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public interface ISlot290StickyIconProcessor
    {
        Task ProcessIconAsync(Point position, CancellationToken token);
    }
}
