/*
 * State returned at game start by Slot401MaasApi.StartGameAsync and the start route. It brings
 * back in-progress state: respin counters, previous sticky icons, the mystery icon and both
 * accumulated wins. It also adds bets, jackpots, scatter icon values and a social jackpot bonus.
 * UserBalance and UserStatus share the same MaasUserStatus type.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame
{
	public class Slot401MaasStartGameResponse : IMaasUserStatus
		{
			public GameField GameField { get; set; }
			public NextRouteModel Route { get; set; }
			public MaasBetDto Bets { get; set; }
			public MaasUserStatus UserBalance { get; set; }
			public FreeSpinsDto FreeSpins { get; set; }
			public Slot332AccumulatedWin AccumulatedWin { get; set; }
			public Slot401MysteryIcon MysteryIcon { get; set; }
			public Slot401RespinsCounterDto Respins { get; set; }
			public Slot355ReplacementsDto PreviousStickyIcons { get; set; }
			/// <summary>
			/// Uses Slot401MaasPayTableItem (icon id and value), not Slot401PaytableItem.
			/// </summary>
			public List<Slot401MaasPayTableItem> ScatIcons { get; set; }

			public Slot336MaasJackpots Jackpots { get; set; }
			public Slot332AccumulatedWin ReSpinAccumulatedWin { get; set; }

			public CommunalJackpotsBonusMessage SocialJackpotBonus { get; set; }
			public MaasUserStatus UserStatus { get; set; }
		}
}
