/*
 * Empty GameModeChanged event type, nested in Slot280Events, that carries no data.
 */
namespace TelmeRia.Slot.Slot.Slot280.Events
{
    internal class Slot280Events
    {
        public class GameModeChanged
        {
            
        }
    }
}
