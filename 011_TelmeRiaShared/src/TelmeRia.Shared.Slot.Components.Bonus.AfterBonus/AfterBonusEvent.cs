/*
 * Message types sent after a bonus round. Win carries an amount to add to the running win, and
 * FreeSpinsStart carries the free spins to add and a mode id.
 */
namespace TelmeRia.Shared.Slot.Components.Bonus.AfterBonus
{
    public class AfterBonusEvent
    {
        public class Win
        {
            public long WinAmount { get; }

            public Win(long winAmount)
            {
                WinAmount = winAmount;
            }
        }

        public class FreeSpinsStart
        {
            public int CurrentFreeSpins { get; }
            public int TotalFreeSpins { get; }
            public int FreeSpinsModeId;

            /// <summary>
            /// The mode id defaults to 1 when the sender does not pass one.
            /// </summary>
            public FreeSpinsStart(int currentFreeSpins, int totalFreeSpins, int freeSpinsModeId = 1)
            {
                FreeSpinsModeId = freeSpinsModeId;
                CurrentFreeSpins = currentFreeSpins;
                TotalFreeSpins = totalFreeSpins;
            }
        }
    }
}
