/*
 * Groups icon ids by role for the game's conditions and replacement rules. The lists have public
 * setters, while the mystery and empty ids are readonly.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot377.Configs
{
    public class Slot377IconsConfig
    {
        public List<int> ScatterIcons { get; set; } = new List<int> {1};
        public List<int> RegularIcons { get; set; } = new List<int> { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
        public List<int> WildIcons { get; set; } = new List<int> {2};
        /// <summary>
        /// Enumerable.Range(16, 24) yields 16 through 39, so the priority ids are 1, 14 and every
        /// cash icon id.
        /// </summary>
        public List<int> PriorityIconIds { get; set; } = new List<int> { 1, 14 }.Concat(Enumerable.Range(16, 24)).ToList();
        public List<int> CashIconIds = new List<int>
        {
            16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39
        };

        public readonly int MysteryCashIconId = 14;
        public readonly int MysteryBaseGameIconId = 15;
        public readonly List<int> MysteryIcons = new List<int> { 14, 15 };
        public readonly int EmptyIconId = 40;
    }
}
