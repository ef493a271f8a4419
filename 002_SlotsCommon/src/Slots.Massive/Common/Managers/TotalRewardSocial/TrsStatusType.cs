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
		BlackDiamond
	}
}
