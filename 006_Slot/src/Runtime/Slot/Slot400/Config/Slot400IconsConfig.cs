/*
 * Default regular icon ids are 2 through 11, and the mystery icon id is 15.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot400.Config
{
    public class Slot400IconsConfig
    {
        public List<int> RegularIcons { get; set; } = new List<int> { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        public int MysteryIcon { get; set; } = 15;
    }
}
