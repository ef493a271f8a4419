/*
 * Computes a jackpot amount as the current bet's feature value times the value that the spin
 * response's jackpot feature carries for this calculator's jackpot id. The jackpot type is turned
 * into an id through the type-to-id mapping config, and the value is read fresh from the
 * start-game response on each GetData call.
 */
using System.Linq;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Data
{
    public class FeatureMessageJackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private readonly IBetManagerProvider _betManagerProvider;

        public NamedJackpot Type { get; }

        public FeatureMessageJackpotElementDataCalculator(IStartGameResponseProvider startGameResponseProvider,
            IJackpotTypeToIdMappingConfig toIdMappingConfig,
            IBetManagerProvider betManagerProvider,
            NamedJackpot type)
        {
            _startGameResponseProvider = startGameResponseProvider;
            Type = type;
            _betManagerProvider = betManagerProvider;
            _toIdMappingConfig = toIdMappingConfig;
        }

        public JackpotItemData GetData()
        {
            var jackpotId = _toIdMappingConfig.TypeToIdMapping[Type];
            // First throws InvalidOperationException when no jackpot in the feature has the mapped
            // id; if several match, the earliest one wins.
            var featureMessageValue = _startGameResponseProvider.Response.SpinResponse.GetJackpotFeature().Jackpots.First(j => j.Id == jackpotId).Value;
            // Example: FeatureValue 10 and a feature value of 500 give an amount of 5000.
            return new JackpotItemData(_betManagerProvider.BetManager.FeatureValue * featureMessageValue);
        }
    }
}
