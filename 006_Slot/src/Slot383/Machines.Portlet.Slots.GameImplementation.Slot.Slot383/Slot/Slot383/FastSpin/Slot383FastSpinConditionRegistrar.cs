/*
 * Registers three named conditions for fast-spin code: IsRegularSpinsRecovery, IsFastSpinEnabled
 * and IsFastSpinSegmentAvailable. Each one is a FuncCondition wrapping a lambda. Its value is
 * therefore recomputed from the providers on every check, not captured at registration time.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot383.Model;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Slot.Slot383.FastSpin
{
	public class Slot383FastSpinConditionRegistrar : IConditionRegistrar
	{
		private readonly IFeaturesChecker _featuresChecker;
		private readonly IResponseProvider<Slot383MaasStartGameModel> _startGameNextRoutProvider;
		private readonly IResponseProvider<Slot383MaasSpinModel> _spinResponseProvider;
		private readonly FastSpinDataProvider _dataProvider;

		public Slot383FastSpinConditionRegistrar(IFeaturesChecker featuresChecker,
			IResponseProvider<Slot383MaasStartGameModel> startGameNextRoutProvider,
			IResponseProvider<Slot383MaasSpinModel> spinResponseProvider,
			FastSpinDataProvider dataProvider)
		{
			_featuresChecker = featuresChecker;
			_startGameNextRoutProvider = startGameNextRoutProvider;
			_spinResponseProvider = spinResponseProvider;
			_dataProvider = dataProvider;
		}

		public void RegisterConditions(IConditionProvider conditionProvider)
		{
			// True only when no spin response exists yet and the start-game response's NextRoute
			// is "spin". Because && short-circuits, the start-game Current is read only when the
			// spin response is null.
			var condition = new FuncCondition(() => _spinResponseProvider.Current == null &&
			                                        _startGameNextRoutProvider.Current.NextRoute == "spin");

			var fastSpinCondition = new FuncCondition(() => _dataProvider.IsFastSpinFeatureEnabled);

			conditionProvider.RegisterCondition("IsRegularSpinsRecovery", condition);
			conditionProvider.RegisterCondition("IsFastSpinEnabled", fastSpinCondition);
			conditionProvider.RegisterCondition("IsFastSpinSegmentAvailable",
				new FuncCondition(() => _featuresChecker.IsEnabled(FeatureType.FastSpinSegment)));
		}
	}
}
