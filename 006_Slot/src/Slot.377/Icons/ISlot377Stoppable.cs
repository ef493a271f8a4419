/*
 * Marks an object with a settable flag that records whether stop was pressed.
 */
namespace TelmeRia.Slot.Slot.Slot377.Icons
{
    public interface ISlot377Stoppable
    {
        bool StopPressed { get; set; }
    }
}
