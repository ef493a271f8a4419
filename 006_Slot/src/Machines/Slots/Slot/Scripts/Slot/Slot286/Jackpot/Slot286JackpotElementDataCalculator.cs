/*
 * Computes the amount shown for one named jackpot. It maps the jackpot to its progressive id and
 * reads the total-bet multiplier from the start-game progressive state. It multiplies that by the
 * current total feature bet and adds the coin prize pool from the latest spin response. If the
 * start-game response has no state for the id, the result is zero.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.API.Model.Machine;
using System;

namespace TelmeRia.Slot.Slot.Slot286.Jackpot
{
	public class Slot286JackpotElementDataCalculator : IJackpotElementDataCalculator
	{
		private readonly IStartGameResponseProvider _startGameResponseProvider;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
		private readonly IBetManagerProvider _betManagerProvider;
		private readonly string _checkpointType;

		public NamedJackpot Type { get; }
		protected SpinResponse StartResponse => _startGameResponseProvider.Response.SpinResponse;
		/// <summary>
		/// Before any spin response exists, this falls back to the start-game spin response, so
		/// GetData always reads some state.
		/// </summary>
		protected SpinResponse LastResponse => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

		public Slot286JackpotElementDataCalculator(IStartGameResponseProvider startGameResponseProvider, IResponseProvider<SpinResponse> responseProvider,
			IJackpotTypeToIdMappingConfig toIdMappingConfig, IBetManagerProvider betManagerProvider, NamedJackpot type,
			string checkpointType = "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT")
		{
			_startGameResponseProvider = startGameResponseProvider;
			_responseProvider = responseProvider;
			_toIdMappingConfig = toIdMappingConfig;
			_betManagerProvider = betManagerProvider;
			_checkpointType = checkpointType;
			Type = type;
		}

		public JackpotItemData GetData()
		{
			var jackpotId = _toIdMappingConfig.TypeToIdMapping[Type];
			if (!StartResponse.TryGetProgressiveState(jackpotId, out var winRule)) return new JackpotItemData(0);
			// The multiplier always comes from the start-game state, even when a newer spin
			// response carries the prize pool.
			var multiplier = winRule.GetTotalBetMultiplier(_checkpointType);
			var betAmount = _betManagerProvider.BetManager.TotalFeatureValue;
			// Only the prize pool follows the latest response; if that response lacks this jackpot
			// id, the start-game state supplies it.
			var currentProgressiveState = LastResponse.TryGetProgressiveState(jackpotId, out var currentData) ? currentData : winRule;
			// Example: bet 100, multiplier 2.5, pool 1234.7 gives floor(250 + 1234.7) = 1484.
			return new JackpotItemData((long)Math.Floor(betAmount * multiplier + currentProgressiveState.coinsPrizePool));
		}
	}
}
