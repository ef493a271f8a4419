/*
 * Enumerates tiers with explicit integer values that rise from Bronze at zero to BlackDiamond at
 * 700.
 */
namespace Slots.Common.Managers.TotalRewardSocial
{
	public enum SuperBonusTrsMultipliers
	{
		Bronze = 0,
		Silver = 25,
		Gold = 150,
		Platinum = 250,
		Diamond = 400,
		RoyalDiamond = 500,
		BlackDiamond = 700
	}
}
