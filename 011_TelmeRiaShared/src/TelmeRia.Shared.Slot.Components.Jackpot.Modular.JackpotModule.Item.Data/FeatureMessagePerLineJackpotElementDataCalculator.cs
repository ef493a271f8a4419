/*
 * Computes a per-line jackpot amount: the current bet's feature value times the jackpot feature's
 * value for this jackpot id, divided by the line count fixed at construction. Apart from that
 * division, GetData follows the same lookup path as FeatureMessageJackpotElementDataCalculator:
 * type to id via the mapping config, then the first matching jackpot in the spin response's
 * jackpot feature.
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
    public class FeatureMessagePerLineJackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private IStartGameResponseProvider _startGameResponseProvider;
        private IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private IBetManagerProvider _betManagerProvider;
        private int _linesCount;
        private NamedJackpot _localType;
        
        public FeatureMessagePerLineJackpotElementDataCalculator (
            IStartGameResponseProvider startGameResponseProvider,
            IJackpotTypeToIdMappingConfig toIdMappingConfig, 
            IBetManagerProvider betManagerProvider,
            NamedJackpot localType,
            int linesCount)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _toIdMappingConfig = toIdMappingConfig;
            _betManagerProvider = betManagerProvider;
            _linesCount = linesCount;
            _localType = localType;
        }

        /// <summary>
        /// Backed by the jackpot type given to the constructor, which is the only place it is set.
        /// </summary>
        public NamedJackpot Type => _localType;

        public JackpotItemData GetData()
        {
            var jackpotId = _toIdMappingConfig.TypeToIdMapping[Type];
            var featureMessageValue = _startGameResponseProvider.Response.SpinResponse.GetJackpotFeature().Jackpots.First(j => j.Id == jackpotId).Value;
            // Multiplication comes before division: FeatureValue 5, value 200 and 25 lines give
            // 1000 / 25 = 40.
            return new JackpotItemData(_betManagerProvider.BetManager.FeatureValue * featureMessageValue / _linesCount);
        }
    }
}
