/*
 * Reports a failure to collect the daily bonus or to calculate its friends part.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface IDailyBonusErrorsEventStream
    {
        void DailyBonusCollectFailed();
        void DailyBonusFriendsCalcFailed();
    }
}
