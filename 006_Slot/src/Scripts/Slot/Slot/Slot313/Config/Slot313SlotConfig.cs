/*
 * Plain settings object for this game's slot section, with defaults of five reels, three lines,
 * scatter icon 1 and engine index 0.
 */
namespace TelmeRia.Slot.Slot.Slot313.Config
{
    public class Slot313SlotConfig
    {
        public int GoodFortuneMinimalWinMultiplier { get; set; } = 8;
        public int GoodFortuneProbability { get; set; } = 50;
        public int LineCount { get; set; } = 3;
        public int ReelCount { get; set; } = 5;
        public int RegularEngineIndex { get; set; }
        public int ScatterIconId { get; set; } = 1;
    }
}
