/*
 * Reel and engine counts for slot 379 behind the slot 355 params interface. The regular engine
 * indexes run from 0 to 24, and AnimEngineIndex 25 is the next index after them.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot355.Configs;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379ParamsConfig : ISlot355ParamsConfig
    {
        public int LineCount { get; set; } = 5;
        public int ReelCount { get; set; } = 5;
        public int AnimEngineIndex { get; set; } = 25;
        public int RegularEngineCount { get; set; } = 25;
        public int[] RegularEnginesIndexes { get; set; } = Enumerable.Range(0, 25).ToArray();
    }
}
