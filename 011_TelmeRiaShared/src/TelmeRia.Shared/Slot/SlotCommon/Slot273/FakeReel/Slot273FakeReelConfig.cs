using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.FakeReel
{
    /// <summary>The fake reels of slot 273: the reels spun while the real ones are not shown.</summary>
    public class Slot273FakeReelConfig
    {
        public List<List<int>> SpinedReels { get; set; } = new List<List<int>>();
    }
}
