using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.FakeReel
{
    /// <summary>The fake reels of slot 273: the reels that spin before the server's answer comes.</summary>
    public class Slot273FakeReelConfig
    {
        public List<List<int>> SpinedReels { get; set; }
    }
}
