/*
 * Sets the average bet or the last bet through two void calls that take no arguments.
 */
namespace TelmeRia.Shared.Slot.AverageBet
{
    public interface IAverageBetController
    {
        void SetAverageBet();

        void SetLastBet();
    }
}
