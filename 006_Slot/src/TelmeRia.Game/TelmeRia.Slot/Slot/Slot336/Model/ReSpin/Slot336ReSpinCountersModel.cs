/*
 * Wraps the list of respin counters. The list reference is readonly, but its contents can still
 * change.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Model.ReSpin
{
    public class Slot336ReSpinCountersModel
    {
        public readonly List<Slot336ReSpinCounterModel> Counters;

        public Slot336ReSpinCountersModel(List<Slot336ReSpinCounterModel> counters)
        {
            Counters = counters;
        }
    }
}
