/*
 * Holds lists of icon ids; LowIcons supplies the random icons chosen by Slot283IconCorrector.
 */
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283SubstituteConfig
    {
        public IList<int> SubstituteIcons { get; set; }
        public IList<int> EmptyIcons { get; set; }
        public IList<int> LowIcons { get; set; }
    }
}
