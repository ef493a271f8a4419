/*
 * Describes one jackpot item: an int id, a NamedJackpot name, a multiplier, a long prize pool, a
 * total bet and a win amount, two Recalculate overloads, a win trigger, and events for win amount
 * changes and wins.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    using System;

    public interface IJackpotItem
    {
        event Action<long> WinAmountChanged;

        /// <summary>
        /// Passes the item itself, so one handler can serve many items and tell them apart.
        /// </summary>
        event Action<IJackpotItem> Won;

        int Id { get; }

        NamedJackpot Name { get; }

        double Multiplier { get; }

        long PrizePool { get; }

        double TotalBet { get; }

        long WinAmount { get; }

        void Recalculate(double multiplier, long prizePool, double totalBet);

        void Recalculate(double totalBet);

        void TriggerWin();
    }
}
