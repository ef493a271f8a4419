/*
 * Lists icon ids by role (regular, high, wild, free-spins, priority) plus the ids that mark empty
 * cells and respin cash cells.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot367.Configs
{
    public class Slot367IconsConfig
    {
        public List<int> RegularIcons { get; set; } = new List<int>() { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        public List<int> HighIcons { get; set; } = new List<int>() { 2, 3, 4, 5, 6, 7 };
        public List<int> WildIcons { get; set; } = new List<int>() { 1 };
        public List<int> FreeSpinsIcons { get; set; } = new List<int>() { 13 };
        public List<int> PriorityIconIds { get; set; } = new List<int>() { 1 };
        public int EmptyIconId = -1;
        public int RespinEmptyIconId = 14;
        public int RespinCashIconId = 15;
        /// <summary>
        /// The sticky icon provider searches the view reels for these ids, so cells holding id 1
        /// count as cash icons there.
        /// </summary>
        public IList<int> CashIconIds { get; set; } = new List<int>() {1};
    }
}
