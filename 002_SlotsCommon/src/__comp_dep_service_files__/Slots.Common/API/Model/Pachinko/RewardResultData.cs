/*
 * Wraps the SkuRewards of a reward result.
 */
using Slots.Common.RewardsCommon.SkuModel;

namespace Slots.Common.API.Model.Pachinko
{
	public class RewardResultData
	{
		public SkuRewards Rewards { get; set; }
	}
}
