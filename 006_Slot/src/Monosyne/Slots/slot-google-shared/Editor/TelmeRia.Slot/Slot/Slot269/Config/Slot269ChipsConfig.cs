/*
 * Holds chip settings: green and blue min/max values, the base chip icon, a jackpot offset, red
 * and green chip and jackpot id lists, cash icon ids and a firework icon map. CashIconIds defaults
 * to an empty list; the other lists and the map stay null until assigned.
 */
using TelmeRia.Shared.Slot.Components.CashIcons;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot269.Config
{
    public class Slot269ChipsConfig : ISlot269ChipsConfig, ICashIconConfig
    {
        public int MinGreenChipValue { get; set; }

        public int MaxGreenChipValue { get; set; }

        public int MinBlueChipValue { get; set; }

        public int MaxBlueChipValue { get; set; }
        
        public int BaseChipIconId { get; set; }

        public int JackpotChipOffset { get; set; }

        public List<int> RedChipsIds { get; set; }

        public List<int> GreenChipsIds { get; set; }

        public List<int> RedJackpotsIds { get; set; }

        public List<int> GreenJackpotsIds { get; set; }

        public IList<int> CashIconIds { get; set; } = new List<int>();
        public IDictionary<int, int> FireworkIcons { get; set; }
    }
}
