/*
 * Converts slot 390's start-game model into the common StartGameResponse. Bets become BET game
 * features, numbered in list order, and lastSpinResult gets the reels, the bet, free spin and
 * respin counts, the accumulated win, and feature messages for dynamic max bet and jackpots. The
 * user's level and status come from the game session, not from the model. ConvertObject makes a
 * fresh response and fills it through Map.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using Slots.Common.API.Model.Machine.Jackpot;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
	public class Slot390StartGameResponseProvider : IProvider<Slot390StartGameModel, StartGameResponse>
	{
		private readonly IGameSession _gameSession;

		public Slot390StartGameResponseProvider(IGameSession gameSession)
		{
			_gameSession = gameSession;
		}

		public StartGameResponse ConvertObject(Slot390StartGameModel obj)
		{
			var response = new StartGameResponse();
			Map(obj, response);
			return response;
		}

		public void Map(Slot390StartGameModel source, StartGameResponse target)
		{
			var betId = 0;
			// betId++ is postfix, so ids start at 0: Bets [100, 200, 500] give ids 0, 1 and 2.
			target.gameFeatures = source.Bets.Select(b => new GameFeature
			{
				value = b,
				id = betId++,
				type = GameFeatureType.BET.ToString(),
			}).ToList();
			// typedBetValue is copied only when a typed bet is present and its mode reads as
			// TYPED; otherwise it keeps its default.
			if (source.TypedBet != null && source.TypedBet.Mode.ParseValuedEnum(BetType.NON_TYPED, true) == BetType.TYPED)
			{
				target.typedBetValue = source.TypedBet.Value;
			}
			target.linesCount = 1;
			target.bonusGameCompleted = true;
			target.payTable = source.PayTable;
			target.userLevel = _gameSession.UserLevel;
			target.userStatus = _gameSession.UserStatus;
			var lastSpinResult = new SpinResult();
			// The bet is the first BET feature whose value equals LastBet; when none matches, a
			// new empty GameFeature is used, so bet is not null.
			var currentBet = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet)
			                 ?? new GameFeature();
			lastSpinResult.betMultiplier = new GameFeature();
			lastSpinResult.features = new List<FeatureMessage>();
			lastSpinResult.viewReels = source.ViewReels;
			lastSpinResult.bet = currentBet;
			lastSpinResult.viewReels = source.ViewReels;
			lastSpinResult.bet = currentBet;
			target.lastSpinResult = lastSpinResult;

			// A missing FreeSpins block gives 0 total and 0 current free spins; the accumulated
			// win is stored as a double in freeSpinsAmount.
			lastSpinResult.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
			lastSpinResult.freeSpinsAmount = (double) source.AccumulatedWin;
			lastSpinResult.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

			if (source.DynamicMaxBet != null)
			{
				AddFeatureWithValue(lastSpinResult, nameof(FeatureMessageType.DYNAMIC_MAX_BETS), 
					new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet));
			}

			target.lastSpinResult = lastSpinResult;

			// Only the first counter's current amount is used; with no respins or no counters,
			// reSpinCount keeps its default.
			if (source.ReSpins != null && !source.ReSpins.Counters.IsNullOrEmpty())
			{
				lastSpinResult.reSpinCount = source.ReSpins.Counters.ElementAt(0).CurrentAmount;
			}

			lastSpinResult.reSpinModeId = source.RespinMode;
			if (source.Jackpots != null)
			{
				AddJackpotFeature(lastSpinResult, ConvertJackpotToFeature(source.Jackpots));
			}

			if (source.DynamicMaxBet != null && lastSpinResult.features.All(f => f.triggerType != nameof(FeatureMessageType.DYNAMIC_MAX_BETS)))
			{
				lastSpinResult.features.Add(new FeatureMessage()
				{
					triggerType = nameof(FeatureMessageType.DYNAMIC_MAX_BETS),
					values = new List<object> { new DynamicMaxBetInfo(true, source.DynamicMaxBet.OriginalMaxBet) }
				});
			}
		}

		private JackpotMessage ConvertJackpotToFeature(Slot336MaasJackpots sourceJackpots)
		{
			var message = new JackpotMessage
			{
				Jackpots = new List<JackpotItemMessage>()
			};
			// Each jackpot info becomes one item that keeps its id, with its multiplier cast to
			// long as the item's value.
			foreach (var jackpot in sourceJackpots.JackpotsInfo)
			{
				message.Jackpots.Add(new JackpotItemMessage
				{
					Id = jackpot.JackpotId,
					Value = (long) jackpot.Multiplier
				});
			}
			return message;
		}

		private void AddJackpotFeature(SpinResult spin, JackpotMessage jackpot) => spin.features.Add(new FeatureMessage()
		{
			triggerType = nameof(FeatureMessageType.JACKPOTS),
			values = new List<object>() {jackpot}
		}); 

		/// <summary>
		/// The params values become the feature's values list in the order given.
		/// </summary>
		private void AddFeatureWithValue(SpinResult response, string triggerType, params object[] values) => response.features.Add(new FeatureMessage
		{
			triggerType = triggerType,
			values = new List<object>(values)
		});
	}
}
