/*
 * Returns an average bet as a double, while bet values elsewhere in this code are long.
 */
namespace TelmeRia.Shared.Slot.AverageBet
{
    public interface IAverageBetDataProvider
    {
        double GetAverageBet();
    }
}
