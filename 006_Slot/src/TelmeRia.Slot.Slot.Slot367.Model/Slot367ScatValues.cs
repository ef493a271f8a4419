/*
 * Wraps a list of per-icon scatter values in a readonly field. The list itself is the caller's and
 * stays mutable.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot367.Model
{
    public class Slot367ScatValues
    {
        public readonly List<Slot367ScatValue> ScatIconsValues;

        public Slot367ScatValues(List<Slot367ScatValue> scatIconsValues)
        {
            ScatIconsValues = scatIconsValues;
        }
    }
}
