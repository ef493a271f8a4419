/*
 * In-app request shapes: a bonus action with a value, clicked call-to-action and action ids, an
 * event value and viewed message ids; the bonus response pairs the user bonus with its reward
 * results.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.InApp
{
    internal class InappBonusRequest
    {
        public string action;
        public int value;
    }

    public class InappBonusResponse
    {
    	public UserMessageBonusDto UserBonus { get; set; }
        public List<Reward.BenefitInfo> RewardResults { get; set; }
	}

	public class InappClickedRequest
	{
		public ActionData dynamicInAppData;
	}

	public class ActionData
	{
		public long ctaId;
		public long actionId;
	}

	public class InAppEventsRequest
	{
		public string eventValue;
	}

	public class ViewedRequest
	{
		public long[] id;
	}
}
