/*
 * A wheel prize, given as a type string and an integer value.
 */
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel
{
    public class Slot383WheelPrizeDto
    {
        public string PrizeType { get; set; }
        public int Value { get; set; }
    }
}
