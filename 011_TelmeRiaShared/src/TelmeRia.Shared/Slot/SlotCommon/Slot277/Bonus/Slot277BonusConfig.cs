using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Bonus
{
    /// <summary>The super bonus wheel of slot 277: the wheel sector of each free spins mode.</summary>
    public class Slot277BonusConfig
    {
        public IDictionary<int, int> SectorMappings { get; set; } = new Dictionary<int, int>();
    }
}
