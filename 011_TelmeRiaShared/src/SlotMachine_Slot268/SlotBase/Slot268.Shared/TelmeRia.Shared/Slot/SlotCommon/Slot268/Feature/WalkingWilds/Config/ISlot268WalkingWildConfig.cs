/*
 * Icon ids for right-to-left, left-to-right and colliding walking wilds, plus a delay before
 * moving into a collision. Both the free-spins and the re-spins configs extend this interface.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot268
{
    public interface ISlot268WalkingWildConfig
    {
        int RightToLeftIconId { get; }
        int LeftToRightIconId { get; }
        int CollideIconId { get; }
        int MoveToCollideDelay { get; }
    }
}
