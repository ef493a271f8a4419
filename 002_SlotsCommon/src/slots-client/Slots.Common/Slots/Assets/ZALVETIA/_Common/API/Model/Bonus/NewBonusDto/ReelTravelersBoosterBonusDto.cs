/*
 * Inbox booster bonus: a long duration, an integer progress multiplier, a feature name and an
 * ActiveTo time.
 */
using System;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class ReelTravelersBoosterBonusDto: InboxBonusDto
	{
		public long Duration { get; set; }
		public int ProgressMultiplier { get; set; }
		public string Feature { get; set; }
        public DateTime ActiveTo { get; set; }

    }
}
