using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>
    /// A winning line of a spin: which line, the positions of its icons (line * reelCount + reel) and the win.
    /// </summary>
    public class Line
    {
        public int LineIndex { get; set; }
        public List<int> IconsIndexes { get; set; } = new List<int>();
        public long WinAmount { get; set; }
        public bool IsScatter { get; set; }
        public bool IsBonus { get; set; }
        public bool IsJackpot { get; set; }
        public int FreeSpinsCount { get; set; }
    }
}
