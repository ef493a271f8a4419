/*
 * Integer X and Y offsets, used as a pick item's DirectionMove.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384DirectionDto
    {
        public int DeltaX { get; set; }

        public int DeltaY { get; set; }
    }
}
