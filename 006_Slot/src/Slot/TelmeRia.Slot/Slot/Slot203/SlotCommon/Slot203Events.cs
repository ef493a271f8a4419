using Slots.Common.API.Model.UserInfo;
using TelmeRia.Core;

namespace TelmeRia.Slot.SlotCommon.Slot203
{
    /// <summary>The events slot 203 sends through the event aggregator.</summary>
    public static class Slot203Events
    {
        /// <summary>A jackpot was won: the user's level and status after the win.</summary>
        public class JackpotWin
        {
            public JackpotWin(UserLevel userLevel, UserStatus userStatus)
            {
                UserLevel = userLevel;
                UserStatus = userStatus;
            }

            public UserLevel UserLevel { get; }

            public UserStatus UserStatus { get; }
        }

        /// <summary>The average bet of the free spins changed.</summary>
        public class AverageBetChanged
        {
            public AverageBetChanged(double averageBet)
            {
                AverageBet = averageBet;
            }

            public double AverageBet { get; }
        }

        /// <summary>A gift reached its progress; the sender waits until the receiver releases the awaiter.</summary>
        public class GiftFlyEnded
        {
            public GiftFlyEnded(int giftIndex) : this(giftIndex, new Awaiter())
            {
            }

            public GiftFlyEnded(int giftIndex, Awaiter awaiter)
            {
                GiftIndex = giftIndex;
                Awaiter = awaiter;
            }

            public int GiftIndex { get; }

            public Awaiter Awaiter { get; }
        }
    }
}
