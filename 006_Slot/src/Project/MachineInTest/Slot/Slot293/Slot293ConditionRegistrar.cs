/*
 * Builds conditions over the spin response and registers four of them by name with the condition
 * provider. Each one is wrapped with the injected response provider, so it reads the current
 * response when it is evaluated.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot293
{
    internal class Slot293ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _response;

        public Slot293ConditionRegistrar(IResponseProvider<SpinResponse> response)
        {
            _response = response;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            IsScatter<SpinResponse> isScatter = new IsScatter<SpinResponse>();
            IsReSpins<SpinResponse> isReSpins = new IsReSpins<SpinResponse>();
            IsFreeSpins<SpinResponse> isFreeSpins = new IsFreeSpins<SpinResponse>();
            IsFreeSpinsEnd<SpinResponse> isFreeSpinEnd = new IsFreeSpinsEnd<SpinResponse>();
            // The re-spin condition is never registered on its own. It is built only so the
            // regular-spin condition can combine it with the free-spin condition.
            IsRegularSpin<SpinResponse> isRegularSpins = new IsRegularSpin<SpinResponse>(isFreeSpins, isReSpins);
            
            // The string keys are the names the conditions are looked up by. All four share one
            // response provider, so they judge the same current response.
            conditionProvider.RegisterCondition("IsScatter",isScatter.WrapWithProvider(_response));
            conditionProvider.RegisterCondition("IsFreeSpins",isFreeSpins.WrapWithProvider(_response));
            conditionProvider.RegisterCondition("IsRegularSpins",isRegularSpins.WrapWithProvider(_response));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd",isFreeSpinEnd.WrapWithProvider(_response));
        }
    }
}
