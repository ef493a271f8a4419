/*
 * Pairs a jackpot id with its long expected win.
 */
namespace Slots.Common.API.Model.Machine.CumulativeJackpot
{
    public class JackpotExpectedWinMessage
    {
        public int JackpotId { get; set; }
        public long ExpectedWin { get; set; }
    }
}
