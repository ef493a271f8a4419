/*
 * Numeric parameters bound from the ParamsConfig section: line and reel counts plus engine indexes
 * per play mode.
 */
namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public class Slot390ParamsConfig
    {
        public int LineCount { get; set; }
        public int LinesCount { get; set; }
        public int ReelCount { get; set; }
        public int RegularEngineIndex { get; set; }
        public int FreeSpinsEngineIndex { get; set; }
        public int[] ReSpinsEngineIndexes { get; set; }
    }
}
