/*
 * Holds one scatter icon's collection type, whole-number value and reel position.
 */
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data
{
    public class Slot336ScatIconDto
    {
        public string Type { get; set; }
        public long Amount { get; set; } = 0;
        public Point Position { get; set; }
    }
}
