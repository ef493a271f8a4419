/*
 * Free-spin wheel play result: free-spin state, the wheel entry landed on, free spins won, the
 * next route and the super wheel's entries.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixFreeSpinWheelPlayResponse
	{
		public FreeSpinsDto FreeSpins { get; set; }
		public VellaTixFreeSpinWheelWin FreeSpinWheelWin { get; set; }
		public VellaTixFreeSpinWon FreeSpinWon { get; set; }
		public NextRouteModel Route { get; set; }
		public VellaTixSuperFreeSpinWheel SuperFreeSpinWheel { get; set; }
	}
}
