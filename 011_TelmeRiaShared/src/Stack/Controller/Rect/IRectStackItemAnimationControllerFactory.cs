/*
 * Asynchronously creates an animation controller for one rectangle stack item, cancellable through
 * a token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    public interface IRectStackItemAnimationControllerFactory
    {
        Task<IRectStackItemAnimationController> CreateAsync(RectLockItLinkStackItem item, CancellationToken token);
    }
}
