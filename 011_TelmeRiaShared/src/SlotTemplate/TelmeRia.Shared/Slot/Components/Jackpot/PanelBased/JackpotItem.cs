/*
 * Holds a jackpot's multiplier, prize pool and total bet, and derives its win amount from them. It
 * notifies listeners only when the rounded amount changes, and TriggerWin raises Won for whoever
 * plays the win.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    using System;

    /// <summary>A jackpot of the panel: its win is the total bet times its multiplier plus its prize pool.</summary>
    public class JackpotItem : IJackpotItem
    {
        public JackpotItem(int id, NamedJackpot name)
        {
            Id = id;
            Name = name;
        }

        public event Action<long> WinAmountChanged;

        public event Action<IJackpotItem> Won;

        public int Id { get; }

        public NamedJackpot Name { get; }

        public double Multiplier { get; private set; }

        public long PrizePool { get; private set; }

        public double TotalBet { get; private set; }

        public long WinAmount { get; set; }

        public void Recalculate(double multiplier, long prizePool, double totalBet)
        {
            Multiplier = multiplier;
            PrizePool = prizePool;
            Recalculate(totalBet);
        }

        public void Recalculate(double totalBet)
        {
            TotalBet = totalBet;
            // Example: a total bet of 2.5, a multiplier of 100 and a prize pool of 1000 give 2.5 *
            // 100 + 1000 = 1250. Math.Round rounds midpoints to even by default.
            var winAmount = (long)Math.Round(totalBet * Multiplier + PrizePool);
            // Skips the event when the amount is unchanged, so repeated calls with the same bet do
            // not rewrite the listeners' text. A value assigned through the public WinAmount
            // setter is what this check compares against.
            if (winAmount == WinAmount)
            {
                return;
            }

            WinAmount = winAmount;
            WinAmountChanged?.Invoke(winAmount);
        }

        public void TriggerWin()
        {
            Won?.Invoke(this);
        }
    }
}
