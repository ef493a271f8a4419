/*
 * Reward result holding a list of BenefitInfo items.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Pachinko
{
	public class RewardResultResponse
	{
		public List<BenefitInfo> Rewards { get; set; }
	}
}
