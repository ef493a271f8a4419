/*
 * Eligibility thresholds: the balance and level that are required.
 */
namespace Slots.Common.API.Model.HighLimitRoom
{
    public class HighLimitRoomEligibilityResponse
    {
        public long RequiredBalance { get; set; }
        public int RequiredLevel { get; set; }
    }
}
