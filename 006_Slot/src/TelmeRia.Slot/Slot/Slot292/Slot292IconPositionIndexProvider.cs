/*
 * Maps a reel and line to one row-major index across the grid.
 */
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292IconPositionIndexProvider : ISlotIconPositionIndexProvider
    {
        public int GetIconPositionIndex(int reel, int line, int reelsCount) => line * reelsCount + reel;
    }
}
