/*
 * Message types for this slot; SkipButtonPressed carries no data.
 */
namespace TelmeRia.Slot.Slot.Slot91
{
    internal class Slot91Events
    {
        public class SkipButtonPressed
        {
        }
    }
}
