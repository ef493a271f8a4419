/*
 * Holds the event-name strings passed to tracking calls for level milestones, first social
 * connection, second-day retention and first deposit.
 */
namespace Slots.Common.AdExchange
{
    public class AdXEvents
    {
        public const string REACHED_2_LEVEL = "reached_2_level";
        public const string REACHED_5_LEVEL = "reached_5_level";
        public const string CONNECTED_TO_FB = "connected_to_fb";
        public const string SECOND_DAY_RETENTION = "second_day_retention";

        public const string FTD = "first_time_deposit";
        public const string SALE = "Sale";
    }
}
