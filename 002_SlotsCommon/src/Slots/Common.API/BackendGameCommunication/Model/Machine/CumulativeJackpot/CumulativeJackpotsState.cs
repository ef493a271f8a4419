/*
 * Holds a jackpot's current and maximum progress, its current and maximum cumulative multiplier,
 * and a jackpot multiplier.
 */
namespace Slots.Common.API.Model.Machine.CumulativeJackpot
{
    public class CumulativeJackpotsState
    {
        public int Id { get; set; }
        public int MaxProgress { get; set; }
        public int CurrentProgress { get; set; }
        public int JackpotMultiplier { get; set; }
        public int MaxCumulativeMultiplier { get; set; }
        public int CurrentCumulativeMultiplier { get; set; }
    }
}
