/*
 * Kinds of text a reward description can show; None is 0, the enum's default value.
 */
namespace Slots.Common.RewardsCommon
{
    public enum DescriptionType
    {
        None,
        Value,
        Duration,
        DurationIntervals,
        Name,
        Type
    }
}
