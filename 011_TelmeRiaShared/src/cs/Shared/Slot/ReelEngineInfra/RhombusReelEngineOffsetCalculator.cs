/*
 * The vertical offset is half the rows a reel lacks times symbol height: height 100, 5 lines and
 * reel height 3 give (0, 100).
 */
using Monosyne;

namespace TelmeRia.Shared.Slot.ReelEngineInfra
{
    public class RhombusReelEngineOffsetCalculator : IRhombusReelEngineOffsetCalculator
    {
        public Vector2D CalculateOffset(Vector2D symbolSize, int lineCount, int reelHeight) =>
            new Vector2D(0, symbolSize.Y * ((lineCount - reelHeight) * 0.5f));
    }
}
