/*
 * Builds the start-game response sent to the client from the merged start-game model. Each
 * available bet becomes a bet game feature with a sequential id. The previous spin is rebuilt as
 * lastSpinResult, with free-spin state, progressive states and the average, denomination,
 * multiplier and total-bet features. The pending next route then picks jackpot, free-spin, super
 * bonus or scatter mini-game setup. Two branches also record the route and a wheel level in shared
 * slot storage. For freeSpinWheel/play, whether that level is written depends on super bonus
 * progress.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using TelmeRia.Slot.Slot.VellaTix.Services;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using System.Linq;

namespace TelmeRia.Slot.Slot.VellaTix.Providers
{
	public class ZentebexStartGameResponseProvider : IProvider<ZentebexStartGameModel, StartGameResponse>
	{
		private readonly IVellaTixResponseConverter _responseConverter;
		private readonly IVellaTixProgressProvider _progressConverter;
		private readonly ISlotSharedDataStorage _responseStorage;
		private readonly IGameSession _gameSession;

		public ZentebexStartGameResponseProvider(IVellaTixResponseConverter responseConverter, IVellaTixProgressProvider progressConverter, ISlotSharedDataStorage responseStorage, IGameSession gameSession)
		{
			_responseConverter = responseConverter;
			_progressConverter = progressConverter;
			_responseStorage = responseStorage;
			_gameSession = gameSession;
		}

		public StartGameResponse ConvertObject(ZentebexStartGameModel obj)
		{
			var converted = new StartGameResponse();

			Map(obj, converted);

			return converted;
		}

		public void Map(ZentebexStartGameModel source, StartGameResponse target)
		{
			var betId = 0;
			var nextRouteName = source.NextRoute;
			
			// Ids follow list order, so bets [100, 500, 1000] get ids 0, 1 and 2. ToList runs the
			// projection once, so betId increments only during this pass.
			target.gameFeatures = source.Bets.Select(b => new GameFeature
			{
				value = b,
				id = betId++, 
				type = GameFeatureType.Bet.ToString()
			}).ToList();

			target.linesCount = 1;
			target.bonusGameCompleted = true;
			target.payTable = new System.Collections.Generic.List<PaytableItem>();
			target.userLevel = _gameSession.UserLevel;
			target.userStatus = _gameSession.UserStatus;
			target.lastSpinResult = new SpinResult();

			var last = target.lastSpinResult;
			var multiplier = source.PreviousResponse.MultiplierInfoValue;
			// Restores the last bet by value, and the first match wins on duplicate values. An
			// unknown last bet falls back to an empty GameFeature.
			var bet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
			// Eligible bets are sent as feature ids, not values. With the bets above and
			// EligibleBets {500, 1000}, the result is [1, 2].
			var eligibilityBets = target.gameFeatures.Where(i => source.EligibleBets.Contains(i.value)).Select(i => i.id).ToList();

			last.totalFreeSpins = source.PreviousResponse.TotalFreeSpinCount;
			last.freeSpins = source.PreviousResponse.CurrentFreeSpinCount;
			// The mode id is only looked up while free spins are active. Otherwise it is 0, though
			// the scatter branch below may replace it.
			last.freeSpinModeId = source.IsAnyFreeSpins ? _responseConverter.GetFreeSpinModeId(nextRouteName, source.PreviousResponse.TotalFreeSpinCount) : 0;
			last.betMultiplier = new GameFeature();
			last.features = new System.Collections.Generic.List<FeatureMessage>();
			last.viewReels = source.ViewReels;
			last.bet = bet;
			last.progressiveStates = _progressConverter.CreateProgressiveState(source.Jackpots, source.ProgressState);
			last.freeSpinsAmount = source.PreviousResponse.FreeSpinsAmount;
			// Mirrors the free-spin mapping: max bet counts only if the previous response had free
			// spins.
			last.proceedEvaluation = source.WasSpinedOnMaxBet && source.PreviousResponse.TotalFreeSpinCount > 0;
		    _responseConverter.AddAverageBetFeatureToDto(last, source.AverageBet);
			_responseConverter.AddDenominationFeatureToDto(last, eligibilityBets);
			_responseConverter.AddSpinMultiplierFeatureToDto(last, multiplier);
			// The total-bet feature uses the matched bet's value, so an unmatched last bet
			// contributes the default value of an empty GameFeature.
			_responseConverter.AddTotalBetFeatureToDto(last, multiplier, bet.value);
			
			// The dynamic max bet feature is added only when the model carries one.
			if (source.DynamicMaxBet != null)
			{
				_responseConverter.AddDynamicMaxBetToDto(last, source.DynamicMaxBet.OriginalMaxBet);
			}

			switch (nextRouteName)
			{
				case "jackpotWheel/play":
					_responseConverter.SetJackpotWheelStart(target);
					break;
				case "freeSpinWheel/play":
					// Completed super bonus progress turns the free-spin wheel into the super
					// bonus wheel at level 1. Otherwise the ordinary free-spin wheel is shown.
					if (_responseConverter.IsSuperBonusProgressCompletedStart(source.ProgressState))
					{
						_responseStorage.Set("NextRoute", nextRouteName);
						_responseStorage.Set("FreeSpinWheelLevel", 1);
						_responseConverter.SetSuperBonusWheelStart(target);
					}
					else
					{
						_responseConverter.SetFreeSpinWheelStart(target);
					}

					break;
				case "multiplierBonus/play":
					SetStartScatterGame(source, target);
					break;
				case "superFreeSpinCountBonus/play":
					_responseConverter.SetSuperBonusWheelStart(target);
					_responseStorage.Set("NextRoute", nextRouteName);
					_responseStorage.Set("FreeSpinWheelLevel", 0);
					break;
			}
		}

		/// <summary>
		/// Called only for multiplierBonus/play, after lastSpinResult exists. It replaces the mode
		/// id set earlier with one resolved from the previous response's free-spin wheel name and a
		/// fixed count argument of 7, and marks the result as a mini-game scatter.
		/// </summary>
		private void SetStartScatterGame(ZentebexStartGameModel startGame, StartGameResponse response)
		{
			var freeSpinWheelName = startGame.PreviousResponse.FreeSpinWheelName;
		    response.lastSpinResult.freeSpinModeId = _responseConverter.GetFreeSpinModeId(freeSpinWheelName, 7);
			response.lastSpinResult.scatter = true;
		    response.lastSpinResult.scatterType = "MINI_GAME";
        }
	}
}
