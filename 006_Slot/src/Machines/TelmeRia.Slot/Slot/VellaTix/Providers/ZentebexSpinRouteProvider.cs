/*
 * Maps the raw spin API response into the VellaTixSpinModel. It converts the game field to reels,
 * builds win lines and progress updates, and reads balance, prize multiplier, free-spin counters,
 * eligibility bets and bet values, defaulting absent optional blocks to zero or false. The
 * free-spin route provider reuses this mapping and then overrides some of its fields.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using Monosyne.Ext;
using System.Linq;

namespace TelmeRia.Slot.Slot.VellaTix.Providers
{
	public class ZentebexSpinRouteProvider : IProvider<VellaTixSpinResponse, VellaTixSpinModel>
	{
		private readonly ViewReelsProvider _reelsProvider;
		private readonly WinLinesProvider _winLinesProvider;
		private readonly ProgressUpdateProvider _updateProvider;
		private readonly IVellaTixResponseConverter _responseConverter;

		public ZentebexSpinRouteProvider(ViewReelsProvider reelsProvider, WinLinesProvider winLinesProvider,
			ProgressUpdateProvider updateProvider, IVellaTixResponseConverter responseConverter)
		{
			_reelsProvider = reelsProvider;
			_winLinesProvider = winLinesProvider;
			_updateProvider = updateProvider;
			_responseConverter = responseConverter;
		}

		public VellaTixSpinModel ConvertObject(VellaTixSpinResponse obj)
		{
			var converted = new VellaTixSpinModel();

			Map(obj, converted);

			return converted;
		}

		public void Map(VellaTixSpinResponse source, VellaTixSpinModel target)
		{
			// Runs before anything else is copied, passing the next route and each progression's
			// checkpoint total. ToDictionary throws if two progressions share a key.
			_responseConverter.FixHatProgression(source.Route.Next, source.Progressions.Update.ToDictionary(i => i.Key, i => i.Value.CheckPointsTotal));

			target.NextRoute = source.Route.Next;
			// The reels from the game field are transposed, so ViewReels.Count below is the number
			// of reels after transposition.
			target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

			// Win-line conversion needs the reel count, so it is written onto Combinations before
			// the line below converts them. A null Combinations is passed through unchanged.
			if (source.Combinations != null)
			{
				source.Combinations.ReelCount = target.ViewReels.Count;
			}

			target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
			target.WinAmount = source.WinInfo.WinAmount;
			target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None, true);
			target.ProgressUpdate = _updateProvider.ConvertObject(source.Progressions);
			target.BalanceInCoins = source.UserBalance.BalanceInCoins;
			target.PrizeMultiplier = source.PrizeMultiplier?.Value;
			// Without a FreeSpins block both counters are 0 and IsAnyFreeSpins is false.
			target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
			target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
			// Keyed on the total, not the current count. Total 10 with current 0 still counts as
			// free spins.
			target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
			target.EligibilityBets = source.EligibilityBets.Values.ToList();
			// A missing AverageBet block becomes 0.
			target.AverageBet = source.AverageBet?.Bet ?? 0;
			target.Bet = source.Bet;
			// Copied as sent here. The free-spin mapping narrows it further to responses that have
			// free spins.
			target.WasSpinedOnMaxBet = source.MaxBet?.MaxBet ?? false;
		}
	}
}
