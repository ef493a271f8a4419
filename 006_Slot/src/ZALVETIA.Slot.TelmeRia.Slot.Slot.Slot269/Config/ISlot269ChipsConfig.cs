/*
 * Chip settings on top of ICashIconConfig: settable min and max values for green and blue chips, a
 * base chip icon id, and a jackpot chip offset. It also holds red and green chip id lists, red and
 * green jackpot id lists, and a firework icon map keyed by int.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public interface ISlot269ChipsConfig : ICashIconConfig
    {
        int MinGreenChipValue { get; set; }
        int MaxGreenChipValue { get; set; }
        int MinBlueChipValue { get; set; }
        int MaxBlueChipValue { get; set; }
        int BaseChipIconId { get; set; }
        int JackpotChipOffset { get; set; }
        List<int> RedChipsIds { get; set; }
        List<int> GreenChipsIds { get; set; }
        List<int> RedJackpotsIds { get; set; }
        List<int> GreenJackpotsIds { get; set; }
        IDictionary<int, int> FireworkIcons { get; set; }
    }
}
