/*
 * Returns the 2D position of an icon given its reel engine, reel index and line index.
 */
using TelmeRia.Core;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    public interface ISlotIconsPositionProvider
    {
        Vector2D GetPosition(IReelEngine engine, int reelIndex, int lineIndex);
    }
}
