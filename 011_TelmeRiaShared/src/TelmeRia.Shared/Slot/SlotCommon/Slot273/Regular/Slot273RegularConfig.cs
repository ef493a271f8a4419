using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular
{
    /// <summary>
    /// The regular game of slot 273 (and the slots built on it): its engine, the size of its reels, the win
    /// lines of its engine (the first line index and the count), and the good fortune animation.
    /// </summary>
    public class Slot273RegularConfig
    {
        public int RegularEngineIndex { get; set; }

        public SizeDto ViewReelsSize { get; set; } = new SizeDto { Width = 5, Height = 3 };

        public int SequentialStartingIndex { get; set; }

        public int MaxWinLinesCount { get; set; }

        /// <summary>The chance (percent) of the good fortune animation on a big win.</summary>
        public int GoodFortuneProbability { get; set; } = 50;

        /// <summary>The least win (in total bets) that may show the good fortune animation.</summary>
        public int GoodFortuneMinimalWinMultiplier { get; set; } = 8;
    }
}
