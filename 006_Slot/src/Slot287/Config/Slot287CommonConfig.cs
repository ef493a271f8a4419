using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot287.Config
{
    /// <summary>
    /// Common settings of slot 287: its engines and the global progress that leads to the (super) respins.
    /// </summary>
    public class Slot287CommonConfig
    {
        public IList<int> RegularEngineIndexes { get; set; } = new List<int> { 0 };
        public int AnimEngineIndex { get; set; } = 1;
        public int ReelCount { get; set; } = 5;

        public int GlobalProgressId { get; set; }
        public int ProgressTop { get; set; } = 19;
        public int ProgressMaxSize { get; set; } = 20;
    }
}
