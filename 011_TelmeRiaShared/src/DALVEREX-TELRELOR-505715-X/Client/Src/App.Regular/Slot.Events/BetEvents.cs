/*
 * Bet messages for the slot footer. BetCountChanged pairs a count with the total bet, and
 * LinesChanged and BetChanged build on it: each adds whether the max-bet button caused the change,
 * and BetChanged also adds where the update came from. BetInfoChanged, BetAndLinesChanged and
 * MoveToNextBet are standalone payloads.
 */
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Events
{
    namespace BetEvents
    {
        public class BetCountChanged : BaseCountEvent
        {
            /// <summary>
            /// TotalBet and Count are both fixed at construction and can't be changed afterwards.
            /// </summary>
            public long TotalBet { get; private set; }
            /// <summary>
            /// Only subclasses can set this, so a plain BetCountChanged always reports false.
            /// </summary>
            public bool IsMaxBetButtonPressed { get; protected set; }

            public BetCountChanged(long count, long totalBet) : base(count)
            {
                TotalBet = totalBet;
            }
        }

        public class LinesChanged : BetCountChanged
        {
            public bool Draw { get; set; }

            public LinesChanged(long count, long totalBet, bool isMaxBet = false) : base(count, totalBet)
            {
                // Draw starts true, but its public setter lets any holder of the message change
                // it.
                Draw = true;
                IsMaxBetButtonPressed = isMaxBet;
            }
        }

        public class BetChanged : BetCountChanged
        {
            public BetUpdateSource BetUpdateSource { get; }

            /// <summary>
            /// The source defaults to Other when the caller doesn't name one.
            /// </summary>
            public BetChanged(long count, long totalBet, BetUpdateSource betUpdateSource = BetUpdateSource.Other, bool isMaxBet = false)
                : base(count, totalBet)
            {
                IsMaxBetButtonPressed = isMaxBet;
                BetUpdateSource = betUpdateSource;
            }
        }

        /// <summary>
        /// There is no constructor here, so an instance made with new starts with both flags false
        /// and TotalFeatureValue zero until the sender sets them.
        /// </summary>
        public class BetInfoChanged
        {
            public bool IsMaxLines { get; set; }
            public bool IsMaxBet { get; set; }
            public long TotalFeatureValue { get; set; }
            public bool IsDynamicMaxBetAvailable { get; set; }
        }

        public class BetAndLinesChanged
        {
            public int LinesCount { get; private set; }
            public long Bet { get; private set; }
            public long TotalBet { get; private set; }

            public BetAndLinesChanged(int linesCount, long bet, long totalBet)
            {
                LinesCount = linesCount;
                Bet = bet;
                TotalBet = totalBet;
            }
        }

        public class MoveToNextBet
        {
            /// <summary>
            /// State is passed through as given; this class neither checks nor reads it.
            /// </summary>
            public int State { get; }

            public MoveToNextBet(int state)
            {
                State = state;
            }
        }
    }
}
