/*
 * Adapts an API ChestInfo into the package model for the upgrade button bet, including the chest's
 * ace card count.
 */
using Slots.Common.API.Model.Collectibles;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.UpgradeButtonBet.Package
{
	public class UpgradeButtonBetChestPackageModel : IUpgradeButtonBetPackageModel
	{
		public int Rareness { get; }
		public int TypeId { get; }
		public int Count { get; }
		public int AceCardCount { get; }

		public UpgradeButtonBetChestPackageModel(ChestInfo package)
		{
			Rareness = package.Rareness;
			TypeId = package.Type;
			Count = package.Count;
			AceCardCount = package.AceCardCount;
		}
	}
}
