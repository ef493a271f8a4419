using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Shared.Slot.SlotCommon.Slot218;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>The events of slot 218's re-spins field, each awaited until its popup has shown (as 248's).</summary>
    public class Slot218Events
    {
        /// <summary>A jackpot won by a golden egg, or by a full progress of a coloured egg.</summary>
        public class JackpotEvent : AwaitEvent
        {
            public long WinAmount { get; }

            public JackpotTypes Jackpot { get; }

            public int Multiplier { get; }

            public bool IsGold { get; }

            public JackpotEvent(long winAmount, JackpotTypes jackpot, int multiplier, bool isGold)
            {
                WinAmount = winAmount;
                Jackpot = jackpot;
                Multiplier = multiplier;
                IsGold = isGold;
            }
        }

        /// <summary>The free spins that a full progress of the pink eggs gives, played once the re-spins end.</summary>
        public class JackpotPostponedFreeSpins : AwaitEvent
        {
            public int FreeSpinsCount { get; }

            public JackpotPostponedFreeSpins(int freeSpinsCount)
            {
                FreeSpinsCount = freeSpinsCount;
            }
        }
    }
}
