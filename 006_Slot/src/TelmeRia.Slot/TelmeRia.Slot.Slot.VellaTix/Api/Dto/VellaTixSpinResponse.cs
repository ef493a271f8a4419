/*
 * Base-game spin result from the server. The free-spin response derives from this class, so any
 * field added here also appears in every free-spin reply. WinTypeModel, WinInfo and
 * PrizeMultiplier each wrap a single value, so a win amount is read as WinInfo.WinAmount.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class VellaTixSpinResponse
	{
		public WinInfo WinInfo { get; set; }
		public GameField GameField { get; set; }
		public VellaTixUserStatus UserBalance { get; set; }
		public Combinations Combinations { get; set; }
		public FreeSpinsDto FreeSpins { get; set; }
		public ProgressUpdateDto Progressions { get; set; }
		public WinTypeModel WinType { get; set; }
		public NextRouteModel Route { get; set; }
		/// <summary>
		/// A double, unlike the long Bet below, so an average can be fractional.
		/// </summary>
		public VellaTixAverageBet AverageBet { get; set; }
		public PrizeMultiplier PrizeMultiplier { get; set; }
		public IDictionary<int, long> EligibilityBets { get; set; }
		public long Bet { get; set; }
		public MaxBetDto MaxBet { get; set; }
	}

	public class WinTypeModel
	{
		public string WinType { get; set; }
	}

	public class WinInfo
	{
		public long WinAmount { get; set; }
	}

	public class PrizeMultiplier
	{
		public int Value { get; set; }
	}
}
