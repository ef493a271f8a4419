/*
 * Holds the message types for the lock-it-link feature: its start, its end and the recovery of its
 * bonus. Each message carries an awaiter for the sender.
 */
using TelmeRia.Core;

namespace TelmeRia.Shared.Slot.Components.LockItLink.Events
{
    // The lock-it-link (hold and re-spin) feature starts, ends and its bonus is recovered; the sender awaits Awaiter.
    public class LockItLinkEvents
    {
        /// <summary>
        /// Carries the maximum respin amount, the current respin count and two flags, all as passed
        /// to the constructor.
        /// </summary>
        public class Start
        {
            public Awaiter<bool> Awaiter { get; }
            public int MaxRespinAmount { get; }
            public int RespinCount { get; }
            public bool IsScatterTypeMinigame { get; }
            public bool IsMaxStackSize { get; }

            public Start(Awaiter<bool> awaiter, int maxRespinAmount, int respinCount, bool isScatterTypeMinigame, bool isMaxStackSize)
            {
                Awaiter = awaiter;
                MaxRespinAmount = maxRespinAmount;
                RespinCount = respinCount;
                IsScatterTypeMinigame = isScatterTypeMinigame;
                IsMaxStackSize = isMaxStackSize;
            }
        }

        /// <summary>
        /// Carries the reward as a double. IsSpecial is false unless the sender passes true.
        /// </summary>
        public class End
        {
            public Awaiter<bool> Awaiter { get; }
            public double Reward { get; }
            public bool IsSpecial { get; }

            public End(Awaiter<bool> awaiter, double reward, bool isSpecial = false)
            {
                Awaiter = awaiter;
                Reward = reward;
                IsSpecial = isSpecial;
            }
        }

        /// <summary>
        /// Unlike Start and End, this carries a plain Awaiter rather than Awaiter&lt;bool&gt;.
        /// </summary>
        public class BonusRecovery
        {
            public Awaiter Awaiter { get; }

            public BonusRecovery(Awaiter awaiter)
            {
                Awaiter = awaiter;
            }
        }
    }
}
