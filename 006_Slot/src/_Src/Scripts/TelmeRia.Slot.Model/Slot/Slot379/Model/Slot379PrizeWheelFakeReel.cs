/*
 * Describes one fake-reel entry by a type string and an integer value.
 */
namespace TelmeRia.Slot.Slot.Slot379.Model
{
    public class Slot379PrizeWheelFakeReel
    {
        public string Type { get; set; }
        public int Value  { get; set; }
    }
}
