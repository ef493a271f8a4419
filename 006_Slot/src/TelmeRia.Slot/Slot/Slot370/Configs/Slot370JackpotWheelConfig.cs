/*
 * Extends the wheel config with a list of jackpot wheel sectors, which is empty by default.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot370.Wheel;

namespace TelmeRia.Slot.Slot.Slot370.Configs
{
    public class Slot370JackpotWheelConfig : Slot370WheelConfig
    {
        public List<Slot370WheelSector> JackpotWheelSectors { get; set; } = new List<Slot370WheelSector>();
    }
}
