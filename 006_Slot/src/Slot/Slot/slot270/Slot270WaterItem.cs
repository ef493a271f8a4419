/*
 * Immutable holder of the integer number a watermark displays.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    using TelmeRia.Shared.Slot.Watermarks;

    public class Slot270WaterItem
    {
        public int Value { get; }

        public Slot270WaterItem(int v) => Value = v;
    }
}
