/*
 * Slot 355 spin response as a plain data model with settable properties. It carries the common
 * route, reels, win, balance and free-spins fields plus Slot 355 extras such as sticky icons and
 * reel replacements. The sticky icons model is a list of point positions.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.PowerPlay;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using Monosyne;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Model
{
	public class Slot355MaasSpinModel : IBaseMaasResponse, IExtraWinResponse, IRouteResponse, IViewReelsResponse, IWinAmountResponse, IWinLinesResponse, IUserBalanceResponse
	{
		public string NextRoute { get; set; }
		public List<List<int>> ViewReels { get; set; }
		public List<Line> WinLines { get; set; }
		public long WinAmount { get; set; }
		public ExtraWinType WinType { get; set; }
		public long BalanceInCoins { get; set; }
		public long Bet { get; set; }
		public int CurrentFreeSpinCount { get; set; }
		public int TotalFreeSpinCount { get; set; }
		public bool IsAnyFreeSpins { get; set; }
		public int NewFreeSpinCount { get; set; }
		public double AverageBet { get; set; }
		public Combinations Combinations { get; set; }
		public long FreeSpinAccumulatedWin { get; set; }
		public MaasProgressUpdateModel ProgressUpdate { get; set; }
		public Slot355StickyIconsModel NewStickyIcons { get; set; }
		public Slot355StickyIconsModel RestoredStickyIcons { get; set; }
		/// <summary>
		/// When this is not null, the view reels updater writes each IconIndex's drawable into the
		/// view reels at its reel and line.
		/// </summary>
		public Slot355ViewReelsReplacementsModel ViewReelsReplacements { get; set; }
		/// <summary>
		/// When this is not null, it is applied after ViewReelsReplacements, so at a shared
		/// position its fromIcon wins.
		/// </summary>
		public Slot355IconReplacementsModel CoilsExplosionTableReplacements { get; set; }
		public int MysteryFakeReelsIconIdReplacement { get; set; }
		public PowerPlayDto PowerSpin { get; set; }
	}

	public class Slot355StickyIconsModel
	{
		public List<Point> Positions { get; set; }

		public Slot355StickyIconsModel(List<Point> positions)
		{
			Positions = positions;
		}
	}
}
