/*
 * Holds the 3-line, 5-reel grid size and the engine indexes that the fake-reels code loops over.
 */
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot361.Configs
{
    public class Slot361ParamsConfig
    {
        public int LineCount { get; set; } = 3;
        public int ReelCount { get; set; } = 5;
        /// <summary>
        /// Range(0, 15) gives 0 to 14, and AnimEngine (15) lies past them.
        /// </summary>
        public int[] RegularEnginesIndexes { get; set; } = Enumerable.Range(0, 15).ToArray();
        public int AnimEngine { get; set; } = 15;
        public int MiddleEngine { get; set; } = 7;
        public int RegularEngineIndex { get; set; } = 0;
        public int LastEngine { get; set; } = 14;
    }
}
