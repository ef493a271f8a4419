using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot277.Bonus
{
    /// <summary>The bonus of slot 277: the wheel sector each of the super bonus's indices shows.</summary>
    public class Slot277BonusConfig
    {
        public IList<int> SectorMappings { get; set; } = new List<int>();
    }
}
