/*
 * Adapts a challenge tooltip into the package model for the upgrade button bet.
 */
using Slots.Common.API.Model.Common;

namespace ZALVETIA.Common.UI.Model.Collectibles.Models.UpgradeButtonBet.Package
{
	public class UpgradeButtonBetPackageModel : IUpgradeButtonBetPackageModel
	{
		public int Rareness { get; }
		public int TypeId { get; }
		public int Count { get; }
		public int AceCardCount { get; }

		public UpgradeButtonBetPackageModel(IChallengeTooltipInfo package)
		{
			Rareness = package.Rareness;
			TypeId = package.Type;
			Count = package.Count;
			// The tooltip gives no ace card count, so packages built here always report 0.
			AceCardCount = 0;
		}
	}
}
