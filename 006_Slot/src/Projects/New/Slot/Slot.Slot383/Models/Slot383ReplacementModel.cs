/*
 * A mutable pair that maps one icon to another through settable properties.
 */
namespace TelmeRia.Slot.Slot.Slot383.Model
{
    public class Slot383ReplacementModel
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
