using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

/// <summary>The cash icons of slot 336: their ids, the values each stands for, the jackpot chips and their states.</summary>
public class Slot336CashIconsConfig : ISlot336CashIconsConfig
{
    public List<int> CashIconIds { get; set; } = new List<int>();
    public Dictionary<int, List<int>> CashIcons { get; set; } = new Dictionary<int, List<int>>();
    public List<int> JackpotChipIconIds { get; set; } = new List<int>();
    public Dictionary<int, string> JackpotCashIconStateMapping { get; set; } = new Dictionary<int, string>();
}
