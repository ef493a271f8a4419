using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot270.Configs
{
    /// <summary>
    /// The free spins fake reels of slot 270, one set per progress (swap icons feature) id.
    /// </summary>
    public class Slot270FakeReelsConfig
    {
        public Dictionary<int, List<List<int>>> FakeFreeSpinReels { get; set; } = new Dictionary<int, List<List<int>>>();
    }
}
