/*
 * Computes a jackpot amount from the start-game response's progressive state for this calculator's
 * jackpot type, scaled by the current bet. GetData resolves the type to an id through the mapping
 * config and reads that id's progressive state. It takes the state's total-bet multiplier for the
 * configured checkpoint type and adds the state's coin prize pool to the bet-scaled result.
 */
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Data
{
    public class BetProgressiveJackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly string _checkpointType;

        public NamedJackpot Type { get; }

        public BetProgressiveJackpotElementDataCalculator(
            IStartGameResponseProvider startGameResponseProvider,
            IJackpotTypeToIdMappingConfig toIdMappingConfig,
            IBetManagerProvider betManagerProvider,
            NamedJackpot type,
            string checkpointType = "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")
        {
            _startGameResponseProvider = startGameResponseProvider;
            _toIdMappingConfig = toIdMappingConfig;
            _betManagerProvider = betManagerProvider;
            _checkpointType = checkpointType;
            Type = type;
        }

        public JackpotItemData GetData()
        {
            // Indexing the dictionary throws KeyNotFoundException if Type has no mapped id.
            var id = _toIdMappingConfig.TypeToIdMapping[Type];

            var spinResponse = _startGameResponseProvider.Response.SpinResponse;
            var progressiveState = spinResponse.GetProgressiveState(id);
            var totalBetMultiplier = progressiveState.GetTotalBetMultiplier(_checkpointType);

            // Example: TotalFeatureValue 100, multiplier 2.555 and pool 30 give 255.5 + 30 =
            // 285.5, floored to 285 before the cast to long.
            var amount = (long) System.Math.Floor(_betManagerProvider.BetManager.TotalFeatureValue * totalBetMultiplier + progressiveState.coinsPrizePool);

            return new JackpotItemData(amount);
        }
    }
}
