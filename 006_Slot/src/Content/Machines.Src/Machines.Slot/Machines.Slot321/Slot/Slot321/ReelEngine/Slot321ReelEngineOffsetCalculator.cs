/*
 * Computes how far a shorter rhombus reel is shifted up so its cells line up under the full line
 * count.
 */
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot321.ReelEngine
{
    public class Slot321ReelEngineOffsetCalculator : IRhombusReelEngineOffsetCalculator
    {
        public Vector2D CalculateOffset(Vector2D symbolSize, int lineCount, int reelHeight)
        {
            // With symbolSize.Y 100, lineCount 5 and reelHeight 3, two cells sit above, giving (0,
            // -200); a reel as tall as lineCount gets no offset.
            var aboveCellsCount = lineCount - reelHeight;
            return new Vector2D(0, -(symbolSize.Y * aboveCellsCount));
        }
    }
}
