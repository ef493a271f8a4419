/*
 * Builds the client SpinResponse from a mapped spin model. It copies reels, wins and free-spin
 * counters, then asks the response converter for the free-spin mode id, multiplier and total-bet
 * value and adds the bet-related features to the response. A last switch on the next route applies
 * wheel-specific setup. For the super free-spin count bonus it also records the route and a wheel
 * level of 0 in shared slot storage. Mapping reads _startGame.Current, so a start-game result must
 * already be available before any spin is mapped.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.VellaTix.Services;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.VellaTix.Providers
{
	public class ZentebexSpinResponseProvider : IProvider<VellaTixSpinModel, SpinResponse>
	{
		private readonly IResponseProvider<ZentebexStartGameModel> _startGame;
		private readonly IVellaTixResponseConverter _responseConverter;
		private readonly IVellaTixProgressProvider _progressProvider;
		private readonly ISlotSharedDataStorage _sharedDataStorage;
		private readonly IRequestRouteService _routeService;

		public ZentebexSpinResponseProvider(IResponseProvider<ZentebexStartGameModel> startGame,
			IVellaTixResponseConverter responseConverter,
			IVellaTixProgressProvider progressProvider,
			ISlotSharedDataStorage sharedDataStorage,
			IRequestRouteService routeService)
		{
			_startGame = startGame;
			_responseConverter = responseConverter;
			_progressProvider = progressProvider;
			_sharedDataStorage = sharedDataStorage;
			_routeService = routeService;
		}

		public SpinResponse ConvertObject(VellaTixSpinModel obj)
		{
			var converted = new SpinResponse();

			Map(obj, converted);

			return converted;
		}

		public void Map(VellaTixSpinModel source, SpinResponse target)
		{
			var nextRouteName = source.NextRoute;
			
			// While free spins are active, mode id and multiplier are resolved against the route
			// of the current request rather than the next one. Otherwise the next route is used.
			var routeName = source.IsAnyFreeSpins
				? _routeService.CurrentRoute
				: nextRouteName;

            target.AsyncFlows = new AsyncFlowModel
            {
                LevelExperience = true,
                ExtraWin = false
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            target.Bet = new Bet
            {
                Value = source.Bet
            };
            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;
			// IsBegin needs both an active free-spin session and a positive current count. Total
			// 10 with current 0 gives IsBegin false.
			target.FreeSpins = new FreeSpin
			{
				Count = source.CurrentFreeSpinCount,
				IsBegin = source.IsAnyFreeSpins && source.CurrentFreeSpinCount > 0
			};

			// Features is reset to an empty list before the converter's Add...ToModel calls below
			// run against target.
			target.Features = new List<FeatureMessage>();
			// Progressive states are recomputed by the progress provider from this spin's progress
			// update.
			target.ProgressiveStates = _progressProvider.UpdateBySpinData(source.ProgressUpdate);
            target.ProceedEvaluation = source.WasSpinedOnMaxBet;
            target.freeSpinModeId = _responseConverter.GetFreeSpinModeId(routeName, source.TotalFreeSpinCount);
            // Progress totals become an int map keyed by progress item. ToDictionary throws on a
            // duplicate key, and Convert.ToInt32 throws OverflowException for a total outside the
            // int range.
            var multiplier = _responseConverter.GetMultiplier(routeName, source.ProgressUpdate.Items.ToDictionary(i => i.Key, i => Convert.ToInt32(i.Value.Total)), source.FreeSpinMultiplier);
            // Whether the super bonus progress is complete is judged from this spin's update
            // together with the progress state held by the current start-game result. The answer
            // feeds into the total-bet feature value.
            var betFeatureValue = _responseConverter.GetTotalBetFeatureValueSpin(source.PrizeMultiplier, source.AverageBet, source.Bet,
                _responseConverter.IsSuperBonusProgressCompletedSpin(source.ProgressUpdate, _startGame.Current.ProgressState));

            // Eligibility bets are narrowed to int before the denomination feature is added.
            _responseConverter.AddDenominationFeatureToModel(target, source.EligibilityBets.ToConvertedList(i => (int)i));
            _responseConverter.AddAverageBetFeatureToModel(target, source.AverageBet);
            // The total-bet feature uses both the route multiplier and the computed bet feature
            // value, so both must be computed before this call.
            _responseConverter.AddTotalBetFeatureToModel(target, multiplier, betFeatureValue);
            _responseConverter.AddSpinMultiplierFeatureToModel(target, multiplier);

            // Branches on the raw next route, not on routeName, so wheel setup follows the
            // server's next step even during free spins. Any other route adds nothing here.
            switch (nextRouteName)
            {
				case "jackpotWheel/play":
					_responseConverter.SetJackpotWheelSpin(target);
					break;
				case "freeSpinWheel/play":
					_responseConverter.SetFreeSpinWheelSpin(target);
					break;
				case "superFreeSpinCountBonus/play":
					_responseConverter.SetSuperBonusWheelSpin(target);
					// Super bonus entry stores the route and level 0, while start-game mapping
					// stores level 1 when it enters the same wheel from freeSpinWheel/play.
					_sharedDataStorage.Set("NextRoute", nextRouteName);
					_sharedDataStorage.Set("FreeSpinWheelLevel", 0);
					break;
			}
        }
    }
}
