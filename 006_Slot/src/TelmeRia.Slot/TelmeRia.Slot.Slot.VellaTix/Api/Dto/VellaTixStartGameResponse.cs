/*
 * Start-game payload: field layout, a previous response, user balance, route, progression state,
 * super wheel entries, bets and jackpot info. Several members wrap a single field, so values sit
 * one level deeper, e.g. MaxBet.MaxBet or UserStatus.BalanceInCoins.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using Slots.Common.API.Model.Jackpot;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixStartGameResponse
	{
		public VellaTixAverageBet AverageBet { get; set; }
		public GameField GameField { get; set; }
		/// <summary>
		/// Nested twice: the wrapper's own PreviousResponse holds the data, so free-spin state is
		/// read as PreviousResponse.PreviousResponse.FreeSpins.
		/// </summary>
		public VellaTixPreviousResponse PreviousResponse { get; set; }
		public VellaTixUserStatus UserStatus { get; set; }
		public NextRouteModel Route { get; set; }
		public ProgressStateDto Progressions { get; set; }
		public VellaTixSuperFreeSpinWheel SuperFreeSpinWheel { get; set; }
		public MaasBetDto Bets { get; set; }
		public MaxBetDto MaxBet { get; set; }
		public IDictionary<int, long> EligibilityBets { get; set; }
		public JackpotInfoMaasDto Jackpots { get; set; }
	}

	public class MaxBetDto
	{
		public bool MaxBet { get; set; }
	}

	public class VellaTixUserStatus
	{
		public long BalanceInCoins { get; set; }
	}

	public class VellaTixPreviousResponse
	{
		public VellaTixPreviousResponseData PreviousResponse { get; set; }
	}

	/// <summary>
	/// Groups the free-spin, progression, wheel, multiplier and win parts of an earlier response.
	/// WinInfo here is VellaTixWinInfo, a separate type with the same long WinAmount.
	/// </summary>
	public class VellaTixPreviousResponseData
	{
		public FreeSpinsDto FreeSpins { get; set; }
		public ProgressUpdateDto Progressions { get; set; }
		public VellaTixFreeSpinWheelWin FreeSpinWheelWin { get; set; }
		public PrizeMultiplier PrizeMultiplier { get; set; }
		public VellaTixMultiplierInfo MultiplierInfo { get; set; }
		public VellaTixWinInfo WinInfo { get; set; }
		public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
	}

	public class VellaTixAverageBet
	{
		public double Bet { get; set; }
	}

	public class VellaTixWinInfo
	{
		public long WinAmount { get; set; }
	}
}
