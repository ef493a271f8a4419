/*
 * Pairs an integer range id with a long MinBetMaxOdds value.
 */
namespace Slots.Common.API.Model.Machine.Features
{
    public class BetRange
    {
        public int RangeId { get; set; }
        public long MinBetMaxOdds { get; set; }
    }
}
