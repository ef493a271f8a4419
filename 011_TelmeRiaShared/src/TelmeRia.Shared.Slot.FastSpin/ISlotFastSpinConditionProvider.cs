/*
 * Answers whether fast spin is enabled, through a method, so the answer can change between calls.
 */
namespace TelmeRia.Shared.Slot.FastSpin
{
    public interface ISlotFastSpinConditionProvider
    {
        bool IsFastSpinEnabled();
    }
}
