/*
 * Settings for extra free spins. The first three lists are parallel: the position of an icon in
 * AdditionalIcons selects its replacement in FreeSpinsIcons and its award in AdditionalFreeSpins.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.FreeSpins
{
    public class Slot286ExtraConfig
    {
        public virtual IList<int> FreeSpinsIcons { get; set; } = new List<int>
        {
            49, 50
        };

        public IList<int> AdditionalIcons { get; set; } = new List<int>
        {
            19, 20
        };

        public IList<int> AdditionalFreeSpins { get; set; } = new List<int>
        {
            1, 2
        };

        public IList<int> IconSubstitutes { get; set; } = new List<int>
        {
            13, 13
        };

        public IList<int> EnginesMapping { get; set; } = new List<int>
        {
            1, 4
        };

        /// <summary>
        /// Applied to both axes for every layout other than 4x5.
        /// </summary>
        public virtual float ScaleAdditionalIcon { get; set; } = .6F;
    }
}
