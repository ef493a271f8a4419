/*
 * Pairs a long win amount with an integer multiplier.
 */
using System;

namespace Slots.Common.API.Model.Machine.JackpotWin
{
    [Serializable]
    public class JackpotWinPrizeMessage
    {
        public long WinAmount { get; set; }
        public int Multiplier { get; set; }
    }
}
