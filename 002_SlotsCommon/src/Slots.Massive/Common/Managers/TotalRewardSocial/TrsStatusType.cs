namespace Slots.Common.Managers.TotalRewardSocial
{
	public enum TrsStatusType
	{
		WithoutStatus = 0,
		Bronze = 1,
		Silver,
		Gold,
		Platinum,
		Diamond,
		RoyalDiamond,
		BlackDiamond,
		// the names another version gives the royal and black diamond tiers (SuperBonusScreen: VIP -> "tpRoyal", YellowDiamond -> "tpBlack")
		VIP = RoyalDiamond,
		YellowDiamond = BlackDiamond
	}
}
