/*
 * Immutable event carrying a cooldown TimeSpan and a flag saying whether the dice timer is frozen.
 */
using System;

namespace Slots.Common.Events
{
    public class SuperBonusDiceTimerUpdatedEvent
    {
        public TimeSpan Cooldown { get; }
        public bool IsFrozen { get; }

        public SuperBonusDiceTimerUpdatedEvent(TimeSpan cooldown, bool isFrozen)
        {
            Cooldown = cooldown;
            IsFrozen = isFrozen;
        }
    }
}
