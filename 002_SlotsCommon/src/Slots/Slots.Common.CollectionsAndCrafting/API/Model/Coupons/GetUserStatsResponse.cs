/*
 * Holds the milliseconds until reset plus the daily stats as an array of CouponsGroup entries.
 */
namespace Slots.Common.API.Model.Coupons
{
    public class GetUserStatsResponse
    {
        public int millisToReset;
        public CouponsGroup[] dailyStats;
    }
}
