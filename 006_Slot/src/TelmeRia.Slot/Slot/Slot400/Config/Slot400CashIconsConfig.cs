using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot336.Configs;

namespace TelmeRia.Slot.Slot.Slot400.Config
{
    /// <summary>The cash icons of slot 400 (read from its custom config's CashIconsConfig): their ids, the values each stands for, the jackpot chips and their states.</summary>
    public class Slot400CashIconsConfig : ISlot336CashIconsConfig
    {
        public List<int> CashIconIds { get; set; } = new List<int>();
        public Dictionary<int, List<int>> CashIcons { get; set; } = new Dictionary<int, List<int>>();
        public List<int> JackpotChipIconIds { get; set; } = new List<int>();
        public Dictionary<int, string> JackpotCashIconStateMapping { get; set; } = new Dictionary<int, string>();
    }
}
