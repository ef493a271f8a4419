/*
 * Registers the same three fast-spin condition names as the casino registrar, but for the Maas
 * response flow. Recovery holds when no spin Maas response is current and the start-game route
 * says the next route is "spin". The two feature conditions read the data provider flag and the
 * features checker, as in the casino registrar.
 */
using Slots.Common.FeatureChecker;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.FastSpin.Conditions
{
    public class FastSpinConditionMaasRegistrar : IConditionRegistrar
    {
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IResponseProvider<IStartGameRoutResponse> _startGameNextRoutProvider;
        private readonly IResponseProvider<IBaseMaasResponse> _spinMaasResponse;
        private readonly FastSpinDataProvider _dataProvider;

        public FastSpinConditionMaasRegistrar(
            IFeaturesChecker featuresChecker,
            IResponseProvider<IStartGameRoutResponse> startGameNextRoutProvider,
            IResponseProvider<IBaseMaasResponse> spinMaasResponse,
            FastSpinDataProvider dataProvider
        )
        {
            _featuresChecker = featuresChecker;
            _startGameNextRoutProvider = startGameNextRoutProvider;
            _spinMaasResponse = spinMaasResponse;
            _dataProvider = dataProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Once a spin Maas response is current the condition is false, whatever the start-game
            // route. For example, NextRoute "spin" with no current response gives true.
            var initialSpin = new FuncCondition(() =>
            {
                return _spinMaasResponse.Current == null &&
                    _startGameNextRoutProvider.Current.NextRoute == "spin";
            });
            conditionProvider.RegisterCondition("IsRegularSpinsRecovery", initialSpin);

            var fastSpinConfigAvailable = new FuncCondition(() => _dataProvider.IsFastSpinFeatureEnabled);
            conditionProvider.RegisterCondition(FastSpinConditionConstants.IsFastSpinEnabled, fastSpinConfigAvailable);

            conditionProvider.RegisterCondition(FastSpinConditionConstants.IsFastSpinSegmentAvailable, new FuncCondition(() => _featuresChecker.IsEnabled(FeatureType.FastSpinFeatureEnabled)));
        }
    }
}
