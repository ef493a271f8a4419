/*
 * Pushes a new total win and a new balance, both as doubles, to an implementer.
 */
namespace TelmeRia.Shared.Slot.Coins
{
    public interface ISlotCoinsController
    {
        void UpdateTotalWin(double totalWin);

        void UpdateBalance(double coins);
    }
}
