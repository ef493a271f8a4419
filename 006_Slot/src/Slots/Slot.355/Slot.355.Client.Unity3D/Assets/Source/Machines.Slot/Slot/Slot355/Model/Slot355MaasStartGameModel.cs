/*
 * Start-game response for Slot 355 as a settable data model: balance, bet options, last bet, pay
 * table, initial reels, free-spins and progress state, restored sticky icons and reel
 * replacements. Its reel-replacement property is named ViewReelsReplacement, unlike the spin
 * model's ViewReelsReplacements.
 */
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.PowerPlay;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Model.Progress;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Model
{
	public class Slot355MaasStartGameModel : IRouteResponse, IUserBalanceResponse, IViewReelsResponse
	{
		public string NextRoute { get; set; }
		public long BalanceInCoins { get; set; }
		public double AverageBet { get; set; }
		public bool IsAnyFreeSpins { get; set; }
		public IList<long> Bets { get; set; }
		public DynamicMaxBetModel DynamicMaxBet { get; set; }
		public long LastBet { get; set; }
		public IList<long> EligibleBets { get; set; }
		public List<List<int>> ViewReels { get; set; }
		public long AccumulatedWin { get; set; }
		public List<PaytableItem> PayTable { get; set; }
		public int TotalFreeSpinAmount { get; set; }
		public FreeSpinsDto FreeSpins { get; set; }
		public MaasProgressStateModel ProgressState { get; set; }
		public Slot355StickyIconsModel RestoredStickyIcons { get; set; }
		public Slot355ViewReelsReplacementsModel ViewReelsReplacement { get; set; }
		public int MysteryFakeReelsIconIdReplacement { get; set; }
		public PowerPlayDto PowerSpin { get; set; }
		public TypedBetDto TypedBet { get; set; }
	}
}
