using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.FreeSpins
{
    /// <summary>
    /// The free spins of slot 290: the scatter animation delays (ms) and the icons replaced on the free spins reels.
    /// </summary>
    public class Slot290FreeSpinsConfig : ISlot290ReplaceIconsConfig
    {
        public int DelayIcons { get; set; } = 500;
        public int DelayIconsDisapearing { get; set; } = 500;
        public int DelayScatterCount { get; set; } = 500;
        public int DelayBgChange { get; set; } = 1000;

        public Dictionary<int, int> ScatterIconsMapping { get; set; } = new Dictionary<int, int>();
        public Dictionary<int, int> ReSpinTriggerIconsMapping { get; set; } = new Dictionary<int, int>();
    }
}
