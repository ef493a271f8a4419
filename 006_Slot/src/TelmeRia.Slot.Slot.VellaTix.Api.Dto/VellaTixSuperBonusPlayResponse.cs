/*
 * Super-bonus result pairing free-spin count options with the next route.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixSuperBonusPlayResponse
	{
		public FreeSpinCountInfoModel FreeSpinCountInfo { get; set; }
		public NextRouteModel Route { get; set; }
	}
}
