using TelmeRia.Shared.Slot.Config;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular
{
    /// <summary>
    /// The regular game of slot 273 (and the slots built on it): its engine, the size of its reels, and the win
    /// lines of its engine (the first line index and the count).
    /// </summary>
    public class Slot273RegularConfig
    {
        public int RegularEngineIndex { get; set; }

        public SizeDto ViewReelsSize { get; set; } = new SizeDto { Width = 5, Height = 3 };

        public int SequentialStartingIndex { get; set; }

        public int MaxWinLinesCount { get; set; }
    }
}
