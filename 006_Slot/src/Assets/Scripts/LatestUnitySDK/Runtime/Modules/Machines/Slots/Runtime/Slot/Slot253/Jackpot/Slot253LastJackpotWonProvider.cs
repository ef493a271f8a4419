/*
 * Holds the last jackpot win. Exist depends only on the amount, so a jackpot set with amount 0
 * counts as no win. Before any call, Id and WinAmount are both 0.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    public class Slot253LastJackpotWonProvider : ILastJackpotWonProvider
    {
        public int Id { get; private set; }
        public bool Exist => WinAmount > 0;
        public long WinAmount { get; private set; }

        public void SetJackpot(int id, long amount)
        {
            Id        = id;
            WinAmount = amount;
        }

        public void ClearJackpot()
        {
            // Sets -1 as the id for "none", alongside a zero amount.
            Id        = -1;
            WinAmount = 0;
        }
    }
}
