using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot339
{
    /// <summary>
    /// Common settings of slot 339, read from the "common" part of the slot's custom config.
    /// </summary>
    public class Slot339CommonConfig
    {
        public IList<int> RegularEngineIndexes { get; set; } = new List<int> { 0 };

        public string FreeSpinsIndicatorContainer { get; set; }
        public string FreeSpinsIndicator { get; set; }
        public string FreeSpinsCounter { get; set; }
        public string CounterUpdateSoundId { get; set; }

        public string ReSpinBackgroundSoundId { get; set; } = "respin_background";
    }
}
