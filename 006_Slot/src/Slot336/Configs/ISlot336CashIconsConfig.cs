/*
 * Configuration of slot 336 cash icons: their ids, icon lists keyed by id, jackpot chip ids, and a
 * map from jackpot icon id to state name.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Configs;

public interface ISlot336CashIconsConfig
{
    List<int> CashIconIds { get; set; }
    Dictionary<int, List<int>> CashIcons { get; set; }
    List<int> JackpotChipIconIds { get; set; }
    Dictionary<int, string> JackpotCashIconStateMapping { get; set; }
}
