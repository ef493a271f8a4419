using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular
{
    /// <summary>The regular game of slot 273: its engine, its reels' size, its win lines and its good fortune feature.</summary>
    public class Slot273RegularConfig
    {
        public int RegularEngineIndex { get; set; }

        public SizeDto ViewReelsSize { get; set; } = new SizeDto { Width = 5, Height = 3 };

        // The win lines of the regular engine: the first line's index and how many there are.
        public int SequentialStartingIndex { get; set; } = 1;
        public int MaxWinLinesCount { get; set; }

        // The good fortune feature: its chance (in percent) and the least win, in total bets, it gives.
        public int GoodFortuneProbability { get; set; }
        public int GoodFortuneMinimalWinMultiplier { get; set; }
    }
}
