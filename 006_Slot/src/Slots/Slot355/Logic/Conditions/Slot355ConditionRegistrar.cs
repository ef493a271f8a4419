/*
 * Builds the slot's spin conditions from the current response providers and registers them under
 * string keys with the condition provider. Most conditions read the shared SpinResponse. The
 * explosion check reads the slot's own MAAS spin model, and the standard free-spin transition
 * combines the two.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Model;

namespace TelmeRia.Slot.Slot.Slot355.Conditions
{
    public class Slot355ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot355MaasSpinModel> _maasSpinResponseProvider;

        public Slot355ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot355MaasSpinModel> maasSpinResponseProvider)
        {
            _responseProvider = responseProvider;
            _maasSpinResponseProvider = maasSpinResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isScatter = new IsScatter<SpinResponse>()
                .WrapWithProvider(_responseProvider);

            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isRegularSpins = new IsRegularSpin<SpinResponse>(isFreeSpins, new IsReSpins<SpinResponse>())
                .ToWrappedShortCondition(_responseProvider);

            // A null response yields false before FreeSpins is reached.
            var isFreeSpinsStart = new ResponseFuncCondition<SpinResponse>((c, p) => c != null && c.FreeSpins.IsBegin);

            // Reads Current each time it is evaluated, so it reflects the spin model that is
            // current when checked, not when registered.
            var hasExplosions = new FuncCondition(() => _maasSpinResponseProvider.Current.CoilsExplosionTableReplacements != null);

            // True only when free spins begin and the spin had no explosion replacements. A spin
            // that starts free spins with explosions fails this condition while HasExplosions is
            // true.
            var standardFreeSpins = isFreeSpinsStart.WrapWithProvider(_responseProvider)
                .And(hasExplosions.GetInverted());
            
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            // Registered unwrapped, unlike the wrapped copy used inside
            // StandardTransitionToFreeSpins.
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsScatter", isScatter);
            conditionProvider.RegisterCondition(Slot355ConditionConstants.StandardTransitionToFreeSpins, standardFreeSpins);
            conditionProvider.RegisterCondition(Slot355ConditionConstants.HasExplosions, hasExplosions);
        }
    }
}
