/*
 * Registers the Slot377 conditions and adds the IsFastSpins condition, which reports whether the
 * fast-spin data provider currently considers the feature enabled.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Conditions;
using TelmeRia.Slot.Slot.Slot377.Model;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot411.Conditions
{
    [UsedImplicitly]
    public class Slot411ConditionRegistrar : Slot377ConditionRegistrar
    {
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        public Slot411ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            Slot377IconsConfig iconsConfig,
            IResponseProvider<Slot377MaasSpinModel> maasResponseProvider,
            IResponseProvider<Slot377MaasStartGameModel> maasStartGameResponseProvider, 
            FastSpinDataProvider fastSpinDataProvider)
            : base(responseProvider, iconsConfig, maasResponseProvider, maasStartGameResponseProvider)
        {
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        public override void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Base conditions are registered first, then the Slot411 one.
            base.RegisterConditions(conditionProvider);
            // The lambda reads the provider each time the condition is checked, not once at
            // registration.
            var isFastSpins = new FuncCondition(() => _fastSpinDataProvider.IsFastSpinFeatureEnabled);
            // Registered under "IsFastSpins", which is a different name from the
            // "IsFastSpinEnabled" condition used by the stop action provider and button wiring.
            conditionProvider.RegisterCondition(Slot411ConditionConstants.IsFastSpins, isFastSpins);
        }
    }
}
