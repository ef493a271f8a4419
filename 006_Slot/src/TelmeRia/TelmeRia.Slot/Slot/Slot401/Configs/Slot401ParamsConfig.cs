/*
 * Grid size and engine index settings, defaulting to 3 lines, 5 reels and engine 0.
 */
namespace TelmeRia.Slot.Slot.Slot401.Configs
{
    public class Slot401ParamsConfig
    {
        public int RegularEngineIndex { get; set; }

        public int LineCount { get; set; } = 3;

        public int ReelCount { get; set; } = 5;
    }
}
