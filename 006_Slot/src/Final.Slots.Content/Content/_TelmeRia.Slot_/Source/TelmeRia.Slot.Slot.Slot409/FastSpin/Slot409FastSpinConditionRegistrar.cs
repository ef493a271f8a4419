/*
 * Registers three named fast spin conditions with the condition provider. Each is a FuncCondition
 * whose lambda runs on every check, so results follow the current responses and flags rather than
 * their state at registration time.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using Slots.Common.FeatureChecker;
using TelmeRia.Slot.Slot.Slot409.Model;

namespace TelmeRia.Slot.Slot.Slot409.FastSpin;

public class Slot409FastSpinConditionRegistrar : IConditionRegistrar
{
    private readonly IFeaturesChecker _featuresChecker;
    private readonly IResponseProvider<Slot409MaasStartGameModel> _startGameNextRoutProvider;
    private readonly IResponseProvider<Slot409MaasSpinModel> _spinResponseProvider;
    private readonly FastSpinDataProvider _dataProvider;

    public Slot409FastSpinConditionRegistrar(
        IFeaturesChecker featuresChecker,
        IResponseProvider<Slot409MaasStartGameModel> startGameNextRoutProvider,
        IResponseProvider<Slot409MaasSpinModel> spinResponseProvider,
        FastSpinDataProvider dataProvider)
    {
        _featuresChecker = featuresChecker;
        _startGameNextRoutProvider = startGameNextRoutProvider;
        _spinResponseProvider = spinResponseProvider;
        _dataProvider = dataProvider;
    }


    public void RegisterConditions(IConditionProvider conditionProvider)
    {
        // True only when no spin response is held and the start-game response routes to "spin".
        // Because of &&, the start-game response is read only when the spin response is null.
        var newRegularSpin = new FuncCondition(() => _spinResponseProvider.Current == null && _startGameNextRoutProvider.Current.NextRoute == "spin");
        var isFastSpinEnabledByStartGame = new FuncCondition(() => _dataProvider.IsFastSpinFeatureEnabled);

        conditionProvider.RegisterCondition("IsRegularSpinsRecovery", newRegularSpin);
        conditionProvider.RegisterCondition("IsFastSpinEnabled", isFastSpinEnabledByStartGame);
        // Checks just the FAST_SPIN feature. IsFastSpinEnabled instead asks the data provider,
        // whose Slot409 override also requires its own enabled flag.
        conditionProvider.RegisterCondition("IsFastSpinSegmentAvailable", new FuncCondition(() => _featuresChecker.IsEnabled(FeatureType.Feature_FAST_SPIN))
        );
    }
}
