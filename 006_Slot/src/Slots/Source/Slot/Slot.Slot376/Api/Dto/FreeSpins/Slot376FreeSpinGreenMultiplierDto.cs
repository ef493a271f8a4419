/*
 * Holds a single integer multiplier as a plain, settable data object.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376FreeSpinGreenMultiplierDto
    {
        public int Multiplier { get; set; }
    }
}
