/*
 * Holds the active line indices as a plain settable list.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class AnticipatorCalculatorConfig
    {
        public IList<int> ActiveLinesList { get; set; }
    }
}
