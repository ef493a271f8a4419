/*
 * Config entry pairing a priority with a SkuId. Both are strings that the sorting behaviour parses
 * as integers.
 */
namespace Slots.Common.RewardsCommon.RewardSortingBehaviour.DynamicAssetsBased
{
	public class RewardPrioritiesConfigItem
	{
		public string Priority { get; set; }

		public string SkuId { get; set; }
	}
}
