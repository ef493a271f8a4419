/*
 * Fixes the stack item type to the rectangle item and adds that item's boundle.
 */
namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    public interface IRectStackItemAnimationController: IStackItemAnimationController<RectLockItLinkStackItem>
    {
        IRectLockItLinkBoundle Boundle { get; }
    }
}
