namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    using System.Collections.Generic;

    /// <summary>
    /// The progress of slot 309 (and the slots built on it): the progressive that the free spins add to, and the timings
    /// of the progressive popup's random choice of the captured item.
    /// </summary>
    public class Slot309ProgressConfig
    {
        public int AdditionalProgressiveId { get; set; } = 1;

        /// <summary>How long (ms) the random choice runs, by the number of items it picks from.</summary>
        public Dictionary<int, int> RandomChoiceAnimationDuration { get; set; } = new Dictionary<int, int>
        {
            { 1, 0 }, { 2, 1500 }, { 3, 2000 }, { 4, 2500 }, { 5, 3000 }, { 6, 3500 }, { 7, 4000 }, { 8, 4500 }, { 9, 5000 }, { 10, 5500 },
        };

        /// <summary>How often (ms) the random choice moves to another item.</summary>
        public int ItemChangeFrequencyDuration { get; set; } = 150;
    }
}
