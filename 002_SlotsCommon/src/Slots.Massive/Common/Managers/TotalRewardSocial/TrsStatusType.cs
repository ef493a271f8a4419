namespace Slots.Common.Managers.TotalRewardSocial
{
	public enum TrsStatusType
	{
		Bronze = 1,
		Silver,
		Gold,
		Platinum,
		Diamond,
		RoyalDiamond,
		BlackDiamond
	}
}
