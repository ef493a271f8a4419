/*
 * Holds a wild id with its counter value; Copy returns a new instance carrying both values, so
 * changing one instance does not change the other.
 */
namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332WildCounter
    {
        public string WildId { get; set;}
        public int CounterValue { get; set; }

        public Slot332WildCounter Copy()
        {
            return new Slot332WildCounter
            {
                WildId = WildId,
                CounterValue = CounterValue
            };
        }
    }
}
