/*
 * Result of a multiplier-bonus play: the winning multiplier next to the full multiplier list,
 * free-spin state, free spins won and the next route. The multiplier data is a separate class in
 * the same file.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixMultiplierBonusPlayResponse
	{
		public VellaTixMultiplierBonusInfo MultiplierBonusInfo { get; set; }
		public FreeSpinsDto FreeSpins { get; set; }
		public VellaTixFreeSpinWon FreeSpinWon { get; set; }
		public NextRouteModel Route { get; set; }
	}

	public class VellaTixMultiplierBonusInfo
	{
		public int WinMultiplier { get; set; }
		public System.Collections.Generic.List<int> Multipliers { get; set; }
	}
}
