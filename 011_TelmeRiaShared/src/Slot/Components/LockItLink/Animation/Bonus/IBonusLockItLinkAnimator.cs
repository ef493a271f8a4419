/*
 * Adds a covariant bonus condition to the base lock-it-link animator.
 */
namespace TelmeRia.Slot.Components.LockItLink
{
    public interface IBonusLockItLinkAnimator<out TBonusCondition> : ILockItLinkAnimator
    {
        TBonusCondition BonusCondition { get; }
    }
}
