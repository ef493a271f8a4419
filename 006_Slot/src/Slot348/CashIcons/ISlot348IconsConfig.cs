/*
 * Slot 348 icon configuration: id lists for low, regular, landing, cash and re-spin cash icons,
 * wild, high and re-spin empty ids, an id-to-type map, and low and high limit ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot348.CashIcons;

public interface ISlot348IconsConfig
{
    List<int> LowIconsIds { get; }
    List<int> RegularIconsIds { get; }
    List<int> LandingIconsIds { get; }
    List<int> CashIconsIds { get; }
    List<int> ReSpinCashIconsIds { get; }
    int WildIconId { get; }
    int HighIconId { get; }
    int ReSpinEmptyIconId { get; }
    
    Dictionary<int, Slot348ReSpinIconTypes> IconIdTypeMapping { get; }
    int LowLimitRespinCashIconId { get; }
    int HighLimitRespinCashIconId { get; }
}
