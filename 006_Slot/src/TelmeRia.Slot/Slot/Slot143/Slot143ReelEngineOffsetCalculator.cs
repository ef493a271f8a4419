using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot143
{
    /// <summary>
    /// Slot143's rhombus reels (and of the machines built on it): each reel is centred on the tallest, as the common
    /// rhombus calculator does.
    /// </summary>
    public class Slot143ReelEngineOffsetCalculator : RhombusReelEngineOffsetCalculator
    {
    }
}
