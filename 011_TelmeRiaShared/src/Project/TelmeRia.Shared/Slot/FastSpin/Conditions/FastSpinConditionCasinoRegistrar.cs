/*
 * Registers the fast-spin conditions for the casino SpinResponse flow. "IsRegularSpinsRecovery" is
 * built from start-game response checks that apply only while no spin response is current.
 * "IsFastSpinEnabled" reads the data provider's flag, and "IsFastSpinSegmentAvailable" asks the
 * features checker. The lambdas read the providers each time they run, so their results follow
 * later responses.
 */
using Slots.Common.FeatureChecker;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Shared.Slot.FastSpin.Conditions
{
    public class FastSpinConditionCasinoRegistrar : IConditionRegistrar
    {
        private readonly IFeaturesChecker _featuresChecker;
        private readonly FastSpinDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public FastSpinConditionCasinoRegistrar(
            IFeaturesChecker featuresChecker,
            FastSpinDataProvider dataProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider
        )
        {
            _featuresChecker = featuresChecker;
            _dataProvider = dataProvider;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // True only when no spin response exists yet and the start-game spin response shows
            // remaining respins; the bonus check below uses IsBonus the same way.
            var condition = new ResponseFuncCondition<SpinResponse>((p, c) =>
            {
                return _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0;
            });
            var positionInGameCondition = new ResponseFuncCondition<SpinResponse>((p, c) =>
            {
                return _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0;
            });
            var bonusInGameCondition = new ResponseFuncCondition<SpinResponse>((p, c) =>
            {
                return _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.IsBonus;
            });
            // The checks are ORed, wrapped with the spin response provider and inverted. If the
            // wrapper passes the OR through, a start-up with no current response and ReSpinCount 2
            // yields false, while one with no respins and no bonus yields true.
            ICondition initialSpin = condition.Or(positionInGameCondition).Or(bonusInGameCondition).ToWrappedShortCondition(_responseProvider).GetInverted();
            conditionProvider.RegisterCondition("IsRegularSpinsRecovery", initialSpin);

            var fastSpinConfigAvailable = new FuncCondition(() => _dataProvider.IsFastSpinFeatureEnabled);
            conditionProvider.RegisterCondition(FastSpinConditionConstants.IsFastSpinEnabled, fastSpinConfigAvailable);

            // Segment availability depends only on the features checker flag, not on the data
            // provider.
            conditionProvider.RegisterCondition(FastSpinConditionConstants.IsFastSpinSegmentAvailable, new FuncCondition(() => _featuresChecker.IsEnabled(FeatureType.FastSpinFeatureEnabled)));
        }
    }
}
