/*
 * Defines message types for listeners; FreeSpinsEndSequenceStarted carries no data and only
 * signals that event.
 */
namespace TelmeRia.Slot.Slot.Slot390.Components
{
    public class Slot390Events
    {
        public class FreeSpinsEndSequenceStarted
        {
        }
    }
}
