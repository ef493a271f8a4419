/*
 * Holds locked zones as a string-to-int map, keeping the dictionary passed to the constructor
 * rather than a copy.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354RespinLockedZonesModel
    {
        public Dictionary<string, int> LockedZones;

        public Slot354RespinLockedZonesModel(Dictionary<string, int> lockedZones)
        {
            LockedZones = lockedZones;
        }
    }
}
