/*
 * Groups empty marker classes for background changes in free spins and re-spins.
 */
namespace TelmeRia.Slot.Slot.Slot290
{
    public class Slot290Events
    {
        public class ChangeBackgroundFreeSpins
        { }
        public class ChangeBackgroundReSpins
        { }
    }
}
