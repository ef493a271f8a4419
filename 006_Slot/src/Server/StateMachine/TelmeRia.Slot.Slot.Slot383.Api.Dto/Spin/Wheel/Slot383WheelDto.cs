/*
 * Wheel outcome: the wheel setup, the id of the won wedge and a selection id.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel
{
    public class Slot383WheelDto
    {
        public Slot383WheelStartDto Wheel { get; set; }
        public int WonWedgeId { get; set; }
        public int SelectionId { get; set; }
    }
}
