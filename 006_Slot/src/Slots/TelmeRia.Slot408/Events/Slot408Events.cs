/*
 * Groups two payload-free Slot408 message types; only their type carries meaning.
 */
namespace TelmeRia.Slot.Slot.Slot408.Events
{
    public class Slot408Events
    {
        public class BeginFreeSpins
        {
        }

        public class StopFreeSpinsBackgroundSound
        {
            
        }
    }
}
