/*
 * Computes a jackpot's value as a bet times the multiplier that the start-game jackpot feature
 * lists for this jackpot type. The bet is the stored "AverageBetSocialJackpot" value when present
 * and non-zero; otherwise it is the bet manager's feature value. Slot379FreeSpinRecoveryWorker
 * sets that value and Slot379FreeSpinsEndWorker clears it.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.SharedServices;

namespace TelmeRia.Slot.Slot.Slot379.Features.Jackpots
{
    public class Slot379JackpotElementDataCalculator : IJackpotElementDataCalculator
    {
        private readonly IStartGameResponseProvider _defaultStartGameResponseProvider;
        private readonly IJackpotTypeToIdMappingConfig _toIdMappingConfig;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly ISlotSharedDataStorage _sharedDataStorage;

        public NamedJackpot Type { get; }

        public Slot379JackpotElementDataCalculator(IStartGameResponseProvider defaultStartGameResponseProvider, 
            IJackpotTypeToIdMappingConfig toIdMappingConfig,
            IBetManagerProvider betManagerProvider,
            NamedJackpot type,
            ISlotSharedDataStorage sharedDataStorage)
        {
            Type = type;
            _sharedDataStorage = sharedDataStorage;
            _defaultStartGameResponseProvider = defaultStartGameResponseProvider;
            _toIdMappingConfig = toIdMappingConfig;
            _toIdMappingConfig = toIdMappingConfig;
            _betManagerProvider = betManagerProvider;
        }

        public JackpotItemData GetData()
        {
            var averageBetSocialJackpot = _sharedDataStorage.ContainsTag("AverageBetSocialJackpot") ? _sharedDataStorage.Get<long>("AverageBetSocialJackpot") : 0;
            var jackpotId = _toIdMappingConfig.TypeToIdMapping[Type];
            // First throws InvalidOperationException when the start-game response lists no jackpot
            // with this id.
            var jackpotMultiplier = _defaultStartGameResponseProvider.Current.GetJackpotFeature().Jackpots.First(j => j.Id == jackpotId).Value;
            // A stored 0 counts as absent. E.g. a stored 2000 with multiplier 50 gives 100000,
            // while no stored bet with feature value 100 gives 5000.
            return new JackpotItemData((averageBetSocialJackpot != 0 ? averageBetSocialJackpot : _betManagerProvider.BetManager.FeatureValue) * jackpotMultiplier);
        }
    }
}
