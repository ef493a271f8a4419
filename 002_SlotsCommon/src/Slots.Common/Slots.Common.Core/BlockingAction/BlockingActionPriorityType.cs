/*
 * Priority levels for blocking actions, implicitly numbered in declaration order from Low at 0 to
 * Highest at 3.
 */
namespace Slots.Common.BlockingAction
{
    public enum BlockingActionPriorityType
    {
        Low,
        Normal,
        High,
        Highest
    }
}
