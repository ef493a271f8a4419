/*
 * For one bet value, holds an integer progress value and a size.
 */
namespace Slots.Common.API.Model.Machine.Features.ByBet
{
    public class ProgressByBet
    {
        public double BetValue { get; set; }
        public int Value { get; set; }
        public int Size { get; set; }
    }
}
