/*
 * Basic board parameters for slot 376: engine index, 5 reels, 3 lines and 50 win lines by default.
 */
namespace TelmeRia.Slot.Slot.Slot376.Configs
{
    public class Slot376ParamsConfig
    {
        public int RegularEngineIndex { get; set; }

        public int ReelCount { get; set; } = 5;

        public int LineCount { get; set; } = 3;

        public int WinLinesCount { get; set; } = 50;
    }
}
