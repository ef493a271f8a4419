/*
 * Lists locked zones, each a zone string paired with its remaining counter.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354RespinLockedZone
    {
        public string Zone; // "reel0-row0", "reel2-row3"
        public int RemainingCounter;
    }

    public class Slot354RespinLockedZones
    {
        public List<Slot354RespinLockedZone> Locked;
    }
}
