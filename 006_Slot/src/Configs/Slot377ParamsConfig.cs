/*
 * Holds defaults of 3 for LineCount and 5 for ReelCount, plus a regular engine index.
 */
namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377ParamsConfig
    {
        public int LineCount { get; set; } = 3;
        public int ReelCount { get; set; } = 5;
        public int RegularEngineIndex { get; set; }
    }
}
