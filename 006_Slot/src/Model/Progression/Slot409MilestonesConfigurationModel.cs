/*
 * Holds milestone thresholds keyed by milestone id.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Model.Progression
{
    public class Slot409MilestonesConfigurationModel
    {
        public IDictionary<int, int> ThresholdById { get; set; }
    }
}
