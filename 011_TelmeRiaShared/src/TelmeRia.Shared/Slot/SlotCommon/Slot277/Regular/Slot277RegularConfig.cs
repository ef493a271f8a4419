using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Regular
{
    /// <summary>
    /// The regular game of slot 277: its engine, its icon ids (from the start to the end icon), the icons that play
    /// a landing animation, its fake reels, and the good fortune animation.
    /// </summary>
    public class Slot277RegularConfig
    {
        public int EngineIndex { get; set; }

        public int StartRangeIcon { get; set; }

        public int EndRangeIcon { get; set; }

        public IList<int> LandedIcons { get; set; } = new List<int>();

        public List<List<int>> FakeReels { get; set; } = new List<List<int>>();

        /// <summary>The chance (percent) of the good fortune animation on a big win.</summary>
        public int GoodFortuneProbability { get; set; } = 50;

        /// <summary>The least win (in total bets) that may show the good fortune animation.</summary>
        public int GoodFortuneMinimalWinMultiplier { get; set; } = 8;
    }
}
