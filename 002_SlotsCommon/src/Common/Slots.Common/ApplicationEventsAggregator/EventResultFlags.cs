/*
 * Flags a raised application event returns; PersonalOfferDisplayed is bit value 1.
 */
using System;

namespace Slots.Common.ApplicationEventsAggregator
{
    [Flags]
    public enum EventResultFlags
    {
        None = 0,
        PersonalOfferDisplayed = 1
    }
}
