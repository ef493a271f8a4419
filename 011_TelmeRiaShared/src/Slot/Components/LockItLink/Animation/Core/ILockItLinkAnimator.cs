/*
 * Produces one interval action for each lock-it-link phase (disappear, appear, win, idle and
 * restore) and offers a separate Reset call.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Components.LockItLink
{
    public interface ILockItLinkAnimator
    {
        AbstractIntervalAction BuildDisappearAction();
        AbstractIntervalAction BuildAppearAction();
        AbstractIntervalAction BuildWinAction();
        AbstractIntervalAction BuildIdleAction();
        AbstractIntervalAction BuildRestoreAction();
        void Reset();
    }
}
