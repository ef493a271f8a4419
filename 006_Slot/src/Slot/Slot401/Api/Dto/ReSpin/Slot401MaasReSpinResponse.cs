/*
 * Result type of Slot401MaasApi.ReSpinAsync and of the reSpin route. It implements only the
 * free-spin SKU data interface. Instead of rewards won, it carries respin counters, and it reports
 * both new and previous sticky icons.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin
{
	public class Slot401MaasReSpinResponse : IFreeSpinsSkuDataResponse
	{
		public GameField GameField { get; set; }

		public WinInfo WinInfo { get; set; }
		public NextRouteModel Route { get; set; }
		public Combinations Combinations { get; set; }
		public WinTypeModel WinType { get; set; }
		public Slot401RespinsCounterDto Respins { get; set; }
		public Slot355NewStickyIconsDto NewStickyIcons { get; set; }
		public Slot355ReplacementsDto PreviousStickyIcons { get; set; }
		public FreeSpinsDto FreeSpins { get; set; }
		/// <summary>
		/// Separate from AccumulatedWin below and of a different type; it matches the start-game
		/// response's ReSpinAccumulatedWin, which uses the same Slot332 type.
		/// </summary>
		public Slot332AccumulatedWin ReSpinAccumulatedWin { get; set; }

		public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
		public MaasUserStatus UserBalance { get; set; }
		
		/// <summary>
		/// Positions arrive as plain strings rather than a typed DTO, so any parsing falls to
		/// whoever reads them.
		/// </summary>
		public List<string> ReplacedPositions { get; set; }
		
		public Slot379SocialJackpotDto SocialJackpot { get; set; }
		public SkuRewardData NextSkuReward { get; set; }
		public SkuRewardData FinishedSkuReward { get; set; }
	}
}
