/*
 * Mutable pair of SKU rewards and the UI controls that show their icons.
 */
using System.Collections.Generic;
using Slots.Common.RewardsCommon.SkuModel;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.Model.Legions
{
	public class LegionsBundleRewards
	{
		public SkuRewards Rewards { get; set; }
		public List<LayoutElementUiControlBase> RewardIconsList { get; set; }
	}
}
