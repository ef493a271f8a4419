/*
 * Computes the amount shown for one named jackpot from the start-game response and the current
 * bet. The jackpot type is mapped to an id, whose progressive state supplies a total-bet
 * multiplier and a coin prize pool. The result is the bet times the multiplier plus the pool,
 * rounded down.
 */
using System;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot290.Jackpot
{
    public class Slot290JackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly string _checkpointType;
        public NamedJackpot Type { get; }

        public Slot290JackpotElementDataCalculator(IStartGameResponseProvider startGameResponseProvider,
            IJackpotTypeToIdMappingConfig toIdMappingConfig, IBetManagerProvider betManagerProvider,
            NamedJackpot type, string checkpointType = "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
        {
            _startGameResponseProvider = startGameResponseProvider;
            _toIdMappingConfig = toIdMappingConfig;
            _betManagerProvider = betManagerProvider;
            _checkpointType = checkpointType;
            Type = type;
        }
        public JackpotItemData GetData()
        {
            var typeId = _toIdMappingConfig.TypeToIdMapping[Type];
            var progressiveState = _startGameResponseProvider.Response.SpinResponse.GetProgressiveState(typeId);
            var betMultiplier = progressiveState.GetTotalBetMultiplier(_checkpointType);
            var totalBet = _betManagerProvider.BetManager.TotalFeatureValue;
            // The pool's fractional part is dropped before the addition, so it adds no fraction to
            // the sum.
            var coinsPrizePool = Convert.ToInt64(Math.Truncate(progressiveState.coinsPrizePool));
            // For example, a total bet of 100, a multiplier of 2.5 and a pool of 40.7 give 250 +
            // 40 = 290. A product of 250.6 would also give 290 after flooring.
            return new JackpotItemData((long)Math.Floor(totalBet * betMultiplier + coinsPrizePool));
        }
    }
}
