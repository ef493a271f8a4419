/*
 * Treasure hunt game kinds; None is zero and thus the default.
 */
namespace Slots.Common.TreasureHunt
{
    public enum TreasureHuntGameType
    {
        None,
        Boss,
        Jumping
    }
}
