/*
 * Delay whose length is decided once, at construction: the full duration if the condition is
 * non-null and returns true, otherwise zero.
 */
using System;

namespace TelmeRia.Slot.Actions
{
    public class DelayActionIf : DelayAction
    {
        public DelayActionIf(float duration, Func<bool> condition)
            : base(0)
        {
            // A null condition counts as false, so the delay stays 0.
            if (condition != null && condition())
            {
                DurationInMilliseconds = duration;
            }
        }
    }
}
