using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot190.Events
{
    /// <summary>The events slot 190 sends through the event aggregator.</summary>
    public static class Slot190Events
    {
        /// <summary>The in game bonus finished with the given win.</summary>
        public class BonusFinished
        {
            public BonusFinished(long winAmount)
            {
                WinAmount = winAmount;
            }

            public long WinAmount { get; }
        }

        /// <summary>The bonus won the jackpot of the given id; the jackpot panel sets the win to the awaiter and releases it.</summary>
        public class JackpotWin
        {
            public JackpotWin(int jackpotId, Awaiter<long> awaiter)
            {
                JackpotId = jackpotId;
                Awaiter = awaiter;
            }

            public int JackpotId { get; }

            public Awaiter<long> Awaiter { get; }
        }
    }
}
