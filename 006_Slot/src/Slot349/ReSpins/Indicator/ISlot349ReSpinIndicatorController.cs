/*
 * Declares setting the slot 349 re-spin counter to a count, and resetting it.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator;

public interface ISlot349ReSpinIndicatorController
{
    void UpdateReSpinsCounter(int count);
    void ResetCounter();
}
