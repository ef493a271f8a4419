/*
 * Pairs a starting value with upgrade amounts keyed by int. The dictionary is kept as passed, so
 * the caller shares it.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367IconBoostUpgradeModel
    {
        public readonly long InitialValue;
        public readonly Dictionary<int, long> Upgrades;

        public Slot367IconBoostUpgradeModel(long initialValue, Dictionary<int, long> upgrades)
        {
            InitialValue = initialValue;
            Upgrades = upgrades;
        }
    }
}
