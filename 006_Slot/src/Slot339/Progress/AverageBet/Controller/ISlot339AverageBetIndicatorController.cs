/*
 * Declares a controller that updates the slot 339 average bet indicator.
 */
namespace TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Controller;

public interface ISlot339AverageBetIndicatorController
{
    void UpdateAverageBet();
}
