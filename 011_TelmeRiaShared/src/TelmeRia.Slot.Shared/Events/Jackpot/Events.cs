/*
 * Jackpot messages. JackpotGetWinEvent and Xmas3EligibilityEvent derive from AwaitEvent, and each
 * pairs a fixed input from its constructor (token, current bet) with a settable result (Prize,
 * SelectedBet) for a receiver to fill in. JackpotUpdateEvent keeps its two lists by reference and
 * does not check their lengths against each other.
 */
using TelmeRia.Shared.Slot.Common.Events;
using System.Collections.Generic;

namespace TelmeRia.Slot.Events.Jackpot
{
    public class JackpotGetWinEvent : AwaitEvent
    {
        public double Prize { get; set; }
        public string Token { get; }

        public JackpotGetWinEvent(string token)
        {
            Token = token;
        }
    }

    public class JackpotUpdateEvent
    {
        public IList<double> Prizes { get; }
        public IList<double> EligibilityBets { get; }

        public JackpotUpdateEvent(IList<double> prizes, IList<double> eligibilityBets)
        {
            Prizes = prizes;
            EligibilityBets = eligibilityBets;
        }
    }

    public class Xmas3EligibilityEvent : AwaitEvent
    {
        public double CurrentBet { get; }
        public double SelectedBet { get; set; }
        public Xmas3EligibilityEvent(double currentBet)
        {
            CurrentBet = currentBet;
        }
    }
}
