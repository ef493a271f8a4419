/*
 * Computes a 2D offset from a symbol size, a line count and a reel height.
 */
using Monosyne;

namespace TelmeRia.Shared.Slot.ReelEngineInfra
{
    public interface IRhombusReelEngineOffsetCalculator
    {
        Vector2D CalculateOffset(Vector2D symbolSize, int lineCount, int reelHeight);
    }
}
