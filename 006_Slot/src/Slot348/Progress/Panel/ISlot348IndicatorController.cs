/*
 * Declares the slot 348 indicator, which switches between free spins and re-spins, updates both
 * counters and shows a re-spin animation.
 */
namespace TelmeRia.Slot.Slot.Slot348.Progress.Panel;

public interface ISlot348IndicatorController
{
    void ToFreeSpins();
    void ToReSpins();
    void UpdateFreeSpinsCounter(int count);
    void UpdateReSpinsCounter(int count);
    void ShowReSpinAnimation();
}
