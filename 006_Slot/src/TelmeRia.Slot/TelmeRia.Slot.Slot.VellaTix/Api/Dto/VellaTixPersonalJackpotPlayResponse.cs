/*
 * Personal jackpot wheel result: the jackpot reward, next route, win type and the player's coin
 * balance.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using Slots.Common.API.Model.Jackpot;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixPersonalJackpotPlayResponse
	{
		public JackpotRewardMaasDto Jackpots { get; set; }
		public NextRouteModel Route { get; set; }
		public WinTypeModel WinType { get; set; }
		public VellaTixUserStatus UserBalance { get; set; }
	}
}
