/*
 * Sets default reel and line counts and lists the icon ids treated as wilds and as scatters.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot332.Configs
{
    public class Slot332RegularConfig
    {
        public int ReelCount { get; set; } = 5;
        public int LineCount { get; set; } = 4;
        public IList<int> WildIcons { get; set; } = new List<int>() { 2, 13, 14, 15, 19, 20, 21, 22, 23, 24, 25, 26 };
        public IList<int> ScatterIcons { get; set; } = new List<int>() { 1, 16, 17, 18 };
    }
}
