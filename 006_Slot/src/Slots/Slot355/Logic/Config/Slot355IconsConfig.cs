/*
 * Lists the icon ids the slot groups into free-spin, regular, wild and priority sets, and names
 * the single blue, yellow and mystery icons.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Configs
{
    public class Slot355IconsConfig
    {
        public List<int> FreeSpinIcons { get; set; } = new List<int> { 1, 16, 17 };
        public List<int> FreeSpinIconsWithoutLanding { get; set; } = new List<int> { 18, 19 };
        public List<int> RegularIcons { get; set; } = new List<int> { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        /// <summary>
        /// Icon 2 is the only wild and is also a member of RegularIcons.
        /// </summary>
        public List<int> WildIcons { get; set; } = new List<int> { 2 };
        public List<int> PriorityIconIds { get; set; } = new List<int> { 1, 16, 17 };
        public int MysteryIcon { get; set; } = 15;

        /// <summary>
        /// These are get-only, unlike the lists above, which can be reassigned.
        /// </summary>
        public int BlueIcon { get; } = 1;
        public int YellowIcon { get; } = 16;

        public int BlueIconWithoutLanding { get; } = 18;
        public int YellowIconWithoutLanding { get; } = 19;
    }
}
