using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular
{
    /// <summary>
    /// The regular game of slot 277: its engine, the run of icons its reels are filled with, the icons whose landing
    /// is shown, the fake reels (by reel) and the good fortune feature (its chance in percent and its least win in bets).
    /// </summary>
    public class Slot277RegularConfig
    {
        public int EngineIndex { get; set; }

        public int StartRangeIcon { get; set; }
        public int EndRangeIcon { get; set; }

        public IList<int> LandedIcons { get; set; } = new List<int>();

        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();

        public int GoodFortuneProbability { get; set; }
        public int GoodFortuneMinimalWinMultiplier { get; set; }
    }
}
