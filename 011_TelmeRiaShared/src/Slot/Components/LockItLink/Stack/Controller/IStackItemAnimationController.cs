/*
 * Animates one stack item. It exposes the item's root node and the item itself, and has an
 * Initialize step. It then hands out interval actions for the appear, disappear, win, idle and
 * restore phases.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.LockItLink
{
    public interface IStackItemAnimationController<out TItem>
    {
        AbstractNode BoundleRoot { get; }
        TItem Stack { get; }
        void Initialize();
        AbstractIntervalAction GetAppearAction();
        AbstractIntervalAction GetDisappearAction();
        AbstractIntervalAction GetWinAction();
        AbstractIntervalAction GetIdleAction();
        AbstractIntervalAction GetRestoreAction();
    }
}
