/*
 * Fills a common StartGameResponse from a Slot409MaasStartGameModel: the bet list, pay table, user
 * level and status from the game session, and a last spin result built from the model's reels,
 * bet, free-spin and re-spin fields. ConvertObject creates the response and hands it to Map.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot409.Model;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot409.Providers.StartGame
{
	public class Slot409StartGameResponseProvider: IProvider<Slot409MaasStartGameModel, StartGameResponse>
	{
		private readonly IGameSession _gameSession;

		public Slot409StartGameResponseProvider(IGameSession gameSession)
		{
			_gameSession = gameSession;
		}

		public StartGameResponse ConvertObject(Slot409MaasStartGameModel obj)
		{
			var result = new StartGameResponse();
			Map(obj, result);
			return result;
		}

		public void Map(Slot409MaasStartGameModel source, StartGameResponse target)
		{
			var betId = 0;
			// Bets become GameFeature entries whose ids follow list order from zero, so bets [10,
			// 20, 50] get ids 0, 1, 2; the captured counter advances once per element because
			// ToList enumerates the sequence once.
			target.gameFeatures = source.Bets.Select(b =>
				new GameFeature
				{
					value = b,
					id = betId++,
					type = GameFeatureType.Bet.ToString()
				}).ToList();
			target.linesCount = 1;
			target.bonusGameCompleted = true;
			target.payTable = source.PayTable;

			target.userLevel = _gameSession.UserLevel;
			target.userStatus = _gameSession.UserStatus;

			var msg = new SpinResult();
			// LastBet is matched by value against the generated bet features, and when no bet
			// equals it an empty GameFeature is used, so bet is never null.
			var gameFeature = target.gameFeatures.FirstOrDefault(i => i.value == source.LastBet) ?? new GameFeature();
			msg.betMultiplier = new GameFeature();
			msg.features = new List<FeatureMessage>();
			msg.viewReels = source.ViewReels;
			msg.bet = gameFeature;

			target.lastSpinResult = msg;
			// When FreeSpins is null, both the total and the current free-spin counts fall back to
			// 0.
			msg.totalFreeSpins = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
			msg.freeSpins = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
			msg.freeSpinsAmount = source.AccumulatedWin;
			msg.reSpinCount = source.ReSpinCount;
			msg.reSpinModeId = source.RespinMode;
		}
	}
}
