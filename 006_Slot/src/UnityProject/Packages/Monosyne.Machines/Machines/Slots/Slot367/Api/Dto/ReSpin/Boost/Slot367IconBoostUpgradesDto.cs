/*
 * Upgrade tables keyed on two string levels, each entry giving an initial value and a list of
 * indexed upgrade steps with values.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost
{
    public class Slot367IconBoostUpgradesDto
    {
        public Dictionary<string, Dictionary<string, Slot367SideUpgradesDto>> IconUpgrades { get; set; }
    }

    public class Slot367SideUpgradesDto
    {
        public long InitialValue { get; set; }
        public List<Slot367UpgradeStepDto> Upgrades { get; set; }
    }

    public class Slot367UpgradeStepDto
    {
        public int Index { get; set; } 
        public long Value { get; set; }
    }
}
