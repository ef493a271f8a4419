/*
 * Wraps an accumulated win as a single long value.
 */
namespace TelmeRia.Slot.Slot.Slot354.Api.Dto
{
    public class Slot354AccumulatedWin
    {
        public long Value { get; set; }
    }
}
