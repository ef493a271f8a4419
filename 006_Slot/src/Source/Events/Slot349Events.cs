/*
 * Empty marker event; its handler restores the regular background.
 */
namespace TelmeRia.Slot.Slot.Slot349.Events
{
    public class Slot349Events
    {
        public class ChangeBackgroundEvent
        {
        }
    }
}
