/*
 * Reports one jackpot's progress before and after as two integers.
 */
namespace Slots.Common.API.Model.Machine.CumulativeJackpot
{
    public class CumulativeJackpotsProgressiveMessage
    {
        public int JackpotId { get; set; }
        public int ProgressAfter { get; set; }
        public int ProgressBefore { get; set; }
    }
}
