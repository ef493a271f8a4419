/*
 * Registers two named conditions whose lambdas run each time a condition is checked, not at
 * registration, so they follow the latest response and feature state.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.BuyBonus.Service;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Shared.Slot.BuyBonus.Conditions
{
    /// <summary>
    /// The buy bonus conditions: "IsBuyBonusTriggered" (the spin was bought) and "IsBuyBonusAvailable" (the
    /// machine's buy bonus feature is on).
    /// </summary>
    public class BuyBonusConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<IBuyBonusTriggeredModel> _triggeredProvider;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly FeatureType _featureType;

        public BuyBonusConditionRegistrar(IResponseProvider<IBuyBonusTriggeredModel> triggeredProvider,
            IFeaturesChecker featuresChecker, FeatureType featureType)
        {
            _triggeredProvider = triggeredProvider;
            _featuresChecker = featuresChecker;
            _featureType = featureType;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // A missing current response counts as not triggered, because null compared with true
            // is false.
            conditionProvider.RegisterCondition("IsBuyBonusTriggered",
                new FuncCondition(() => _triggeredProvider.Current?.IsBuyBonusTriggered == true));
            // BuyBonusCommonModule passes in the feature type, so each slot chooses which feature
            // gates its buy bonus.
            conditionProvider.RegisterCondition("IsBuyBonusAvailable",
                new FuncCondition(() => _featuresChecker.IsEnabled(_featureType)));
        }
    }
}
