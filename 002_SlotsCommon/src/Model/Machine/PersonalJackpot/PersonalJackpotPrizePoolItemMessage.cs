/*
 * Pairs a string prize pool id with a long value.
 */
namespace Slots.Common.API.Model.Machine.PersonalJackpot
{
    public class PersonalJackpotPrizePoolItemMessage
    {
        public string PrizePoolId { get; set; }
        public long Value { get; set; }
    }
}
