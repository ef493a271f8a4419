/*
 * An icon that supports large text and gets its duration text from a settable formatter that turns
 * a TimeSpan into a string.
 */
using System;

namespace Slots.Common.RewardsCommon
{
    public interface IItemIconWithDuration : IItemIconWithLargeText
    {
        Func<TimeSpan, string> DurationTextFormatter { set; }
    }
}
