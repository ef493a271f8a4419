/*
 * Result type of Slot401MaasApi.FreeSpinAsync and of the freeSpin route. It implements the shared
 * free-spin SKU data and free-spin info interfaces. It combines Slot401's own respin rewards with
 * free-spin win types from the VellaTix namespace and sticky-icon data from Slot355.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins
{
	public class Slot401MaasFreeSpinResponse : IFreeSpinsSkuDataResponse, IFreeSpinInfoContainableResponse
	{
		public GameField GameField { get; set; }
		public MaasUserStatus UserBalance { get; set; }
		public WinInfo WinInfo { get; set; }
		public FreeSpinsDto FreeSpins { get; set; }
		public VellaTixFreeSpinWon FreeSpinWon { get; set; }
		public NextRouteModel Route { get; set; }
		public Combinations Combinations { get; set; }
		public WinTypeModel WinType { get; set; }
		public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
		/// <summary>
		/// The same type as the spin response's RespinsWon: a list of amounts per mode id, so a
		/// free spin result can carry respin rewards.
		/// </summary>
		public Slot401RespinsWonDto RespinsWon { get; set; }
		public Slot355NewStickyIconsDto NewStickyIcons { get; set; }
		public SkuRewardData NextSkuReward { get; set; }
		public SkuRewardData FinishedSkuReward { get; set; }
	}
}
