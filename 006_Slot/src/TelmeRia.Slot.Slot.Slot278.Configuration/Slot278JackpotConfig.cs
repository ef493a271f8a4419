using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot278.Configuration
{
    /// <summary>
    /// The jackpots of slot 278: the icons (paytable ids) of each jackpot id.
    /// </summary>
    public class Slot278JackpotConfig
    {
        public Dictionary<int, IList<int>> JackpotIcons { get; set; } = new Dictionary<int, IList<int>>();
    }
}
