/*
 * Result type of Slot401MaasApi.SpinAsync and of the spin route. Unlike the free-spin and respin
 * responses, it implements no shared interface. It adds the bet and average bet and a mystery icon
 * to the usual win, field and route data.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin
{
	public class Slot401MaasSpinResponse
	{
		public WinInfo WinInfo { get; set; }
		public GameField GameField { get; set; }
    
		public VellaTixFreeSpinWon FreeSpinWon { get; set; }
		public Combinations Combinations { get; set; }
		public WinTypeModel WinType { get; set; }
		public NextRouteModel Route { get; set; }

		/// <summary>
		/// Both are long, the same type as SpinBet in the spin request DTO.
		/// </summary>
		public long Bet { get; set; }
		public long AverageBet { get; set; }
    
		public MaasUserStatus UserBalance { get; set; }
    
		public FreeSpinsDto FreeSpins { get; set; }
		public Slot401MysteryIcon MysteryIcon { get; set; }
		public Slot401RespinsWonDto RespinsWon { get; set; }
		
		public Slot355NewStickyIconsDto NewStickyIcons { get; set; }
	}
}
