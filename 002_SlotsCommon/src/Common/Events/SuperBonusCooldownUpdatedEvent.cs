/*
 * Immutable event carrying an extra-reward flag, a cooldown TimeSpan, an express bonus end date
 * and a milestone refresh flag.
 */
using System;

namespace Slots.Common.Events
{
    public class SuperBonusCooldownUpdatedEvent
    {
        public bool ExtraReward { get;  }
        
        public TimeSpan Cooldown { get; }
        
        public bool RefreshCooldownMilestones { get; }
        
	    public DateTime ExpressBonusEndDate { get; }

        /// <summary>
        /// refreshCooldownMilestones comes last and defaults to false, while expressBonusEndDate is
        /// required, so the parameter order differs from the property order.
        /// </summary>
        public SuperBonusCooldownUpdatedEvent(bool extraReward, TimeSpan cooldown, DateTime expressBonusEndDate, bool refreshCooldownMilestones = false)
        {
            ExtraReward = extraReward;
            Cooldown = cooldown;
            RefreshCooldownMilestones = refreshCooldownMilestones;
	        ExpressBonusEndDate = expressBonusEndDate;
        }
    }
}
