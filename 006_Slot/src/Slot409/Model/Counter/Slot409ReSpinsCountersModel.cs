/*
 * Holds re-spin counters keyed by a tag string. The dictionary starts empty rather than null,
 * unless the setter replaces it.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Model.Counter
{
    public class Slot409ReSpinsCountersModel
    {
        public IDictionary<string, Slot409ReSpinsCounterModel> ReSpinsCounterByTag { get; set; } = new Dictionary<string, Slot409ReSpinsCounterModel>();
    }
}
