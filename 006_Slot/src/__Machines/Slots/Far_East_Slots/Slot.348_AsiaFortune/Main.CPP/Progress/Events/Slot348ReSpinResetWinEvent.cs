/*
 * Marker event with no data; the type alone carries the signal.
 */
namespace TelmeRia.Slot.Slot.Slot348.Progress.Events
{
    public class Slot348ReSpinResetWinEvent
    {
    }
}
