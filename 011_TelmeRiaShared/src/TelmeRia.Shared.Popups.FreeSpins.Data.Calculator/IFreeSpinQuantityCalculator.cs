/*
 * Returns a free spins count as an int, synchronously and with no arguments.
 */
namespace TelmeRia.Shared.Popups.FreeSpins.Data.Calculator
{
    public interface IFreeSpinQuantityCalculator
    {
        int GetFreeSpinsQuantity();
    }
}
