/*
 * Registers three named conditions whose lambdas read the providers every time they are evaluated,
 * so nothing is cached at registration. IsRegularSpinsRecovery checks the start-game and spin
 * responses. IsFastSpinEnabled reads the fast-spin data provider. IsFastSpinSegmentAvailable asks
 * the feature checker about FAST_SPIN_FREE_SKU.
 */
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common.FastSpin.Configuration;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369FastSpinConditionMaasRegistrar : IConditionRegistrar
    {
        protected IFeaturesChecker _featuresChecker;
        protected IResponseProvider<Slot369MaasStartGameModel> _startGameNextRoutProvider;
        protected IResponseProvider<Slot369MaasSpinModel> _spinMaasResponse;
        protected FastSpinDataProvider _dataProvider;
        
        public Slot369FastSpinConditionMaasRegistrar(IFeaturesChecker featuresChecker, 
            IResponseProvider<Slot369MaasStartGameModel> startGameNextRoutProvider,
            IResponseProvider<Slot369MaasSpinModel> spinMaasResponse,
            FastSpinDataProvider dataProvider)
        {
            _featuresChecker = featuresChecker;
            _startGameNextRoutProvider = startGameNextRoutProvider;
            _spinMaasResponse = spinMaasResponse;
            _dataProvider = dataProvider;
        }
        
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // This is true only while no spin response exists and the start-game NextRoute equals
            // "spin" exactly. Because of short-circuiting, the start-game response is not read
            // once a spin response is present.
            var isRegularSpinsRecovery = new FuncCondition(() => _spinMaasResponse.Current == null && _startGameNextRoutProvider.Current.NextRoute ==
                "spin");
            var isFastSpinAllowed = new FuncCondition(() => _dataProvider.IsFastSpinFeatureEnabled);

            conditionProvider.RegisterCondition("IsRegularSpinsRecovery",
                isRegularSpinsRecovery);
            conditionProvider.RegisterCondition("IsFastSpinEnabled",isFastSpinAllowed);
            // This check reads only the feature checker and ignores the data provider's own
            // fast-spin flag.
            conditionProvider.RegisterCondition("IsFastSpinSegmentAvailable",
                new FuncCondition(() => _featuresChecker.IsEnabled(FeatureType.FAST_SPIN_FREE_SKU)));
        }
    }
}
