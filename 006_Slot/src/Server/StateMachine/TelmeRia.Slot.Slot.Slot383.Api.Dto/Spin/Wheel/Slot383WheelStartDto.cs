/*
 * Wheel setup: its name, its current and total counters, and the ordered list of wedges, each
 * wedge carrying its own prize.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel
{
    public class Slot383WheelStartDto
    {
        public string WheelName { get; set; }
        public int CurrentCounter { get; set; }
        public int TotalCounter { get; set; }
        public IList<Slot383WheelWedgeDto> Wedges { get; set; }
    }
}
