/*
 * Holds an accumulated win amount as a single long value.
 */
namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332AccumulatedWin
    {
        public long Value { get; set; }
    }
}
