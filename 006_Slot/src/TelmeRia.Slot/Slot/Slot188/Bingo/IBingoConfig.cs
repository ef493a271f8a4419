using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot188.Bingo
{
    /// <summary>
    /// The timings of slot 188's bingo ticket (milliseconds): the ball and bonus flights, the wait before a won line
    /// plays, the phases of a won line (each phase waits between its cells or not), and the plays of an instant cell.
    /// </summary>
    public interface IBingoConfig
    {
        int BingoFlyDuration { get; }

        int BonusFlyDuration { get; }

        int BingoDelayBeforePlayWinLine { get; }

        IList<bool> BingoWinLineDelayStates { get; }

        int BingoWinLineDuration { get; }

        int BingoWinLineDelayDuration { get; }

        int BingoInstantPlayAmount { get; }

        int BingoInstantPlayDelay { get; }
    }
}
