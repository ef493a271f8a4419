/*
 * An icon that supports large text and gets its value text from a settable formatter that turns a
 * double into a string.
 */
using System;

namespace Slots.Common.RewardsCommon
{
    public interface IItemIconWithValue : IItemIconWithLargeText
    {
        Func<double, string> ValueTextFormatter { set; }
    }
}
