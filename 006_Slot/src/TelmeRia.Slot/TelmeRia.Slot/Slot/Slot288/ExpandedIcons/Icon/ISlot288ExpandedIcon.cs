/*
 * Describes an expanded icon as a scene node with a position and size on the reels, and two
 * cancellable asynchronous animations, appear and anim.
 */
using Monosyne;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot288.ExpandedIcons.Icon
{
    public interface ISlot288ExpandedIcon
    {
        AbstractNode Node { get; }

        Point ReelsPosition { get; }
        Size ReelsSize { get; }

        Task AnimAsync(CancellationToken token);
        Task AppearAsync(CancellationToken token);
    }
}
