/*
 * Shifts rhombus reels up by the lines they lack: lineCount 5, reelHeight 3 and symbol height 100
 * give offset (0, -200).
 */
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot278.ReelEngine
{
    public class Slot278ReelEngineOffsetCalculator: IRhombusReelEngineOffsetCalculator
    {
        public Vector2D CalculateOffset(Vector2D symbolSize, int lineCount, int reelHeight)
        {
            int diff = lineCount - reelHeight;
            return new Vector2D(0, -(symbolSize.Y * diff));
        }
    }
}
