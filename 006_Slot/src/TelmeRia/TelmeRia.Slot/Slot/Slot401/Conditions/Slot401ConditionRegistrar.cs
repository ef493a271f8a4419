/*
 * Builds this slot's spin-state conditions over SpinResponse and registers them under string names
 * with a condition provider. Most are wrapped with the response provider so they evaluate the
 * current response. The free-spin and respin mode conditions named in Slot401ConditionConstants
 * are registered unwrapped, and the base game mode one is registered as a response condition.
 * RegisterConditions has to run before any lookup by name, such as the "IsReSpins" lookup in the
 * total win component's constructor.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot401.Conditions
{
    public class Slot401ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot401ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isScatterCondition = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpin = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            // Combines the respin and respin-end conditions with Or into a response condition. It
            // is registered as IsRespinsMode and also fed into the regular-spin check.
            var isReOrFreeSpinsStart = isReSpins.Or(isReSpinsEnd).ToResponseCondition();
            // Regular spin is derived from the free-spin condition and the respin combination, so
            // base game mode depends on both.
            var isRegularCondition = new IsRegularSpin<SpinResponse>(isFreeSpin, isReOrFreeSpinsStart);
            conditionProvider.RegisterCondition(
                "IsScatter",
                isScatterCondition);
            // The same regular condition is registered twice: in wrapped short form under
            // "IsRegularSpins" here, and as a response condition under IsBaseGameMode below.
            conditionProvider.RegisterCondition(
                "IsRegularSpins",
                isRegularCondition.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition(
                Slot401ConditionConstants.IsBaseGameMode,
                isRegularCondition.ToResponseCondition());
            conditionProvider.RegisterCondition(
                Slot401ConditionConstants.IsFreeSpinMode,
                isFreeSpin);
            conditionProvider.RegisterCondition(
                "IsFreeSpins",
                isFreeSpin.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(
                "IsFreeSpinsStart",
                isFreeSpinsStart.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(
                "IsFreeSpinsEnd",
                isFreeSpinsEnd.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(
                Slot401ConditionConstants.IsRespinsMode,
                isReOrFreeSpinsStart);
            conditionProvider.RegisterCondition(
                "IsReSpins",
                isReSpins.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition(
                "IsReSpinsEnd",
                isReSpinsEnd.WrapWithProvider(_responseProvider));
        }
    }
}
