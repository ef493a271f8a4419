/*
 * Takes one int, hoursToBeDisplayedInMinutesThreshold, which sets how an implementation shows
 * durations.
 */
namespace Slots.Common.RewardsCommon
{
    public interface ISkuDuration
    {
        void SetDuration(int hoursToBeDisplayedInMinutesThreshold);
    }
}
