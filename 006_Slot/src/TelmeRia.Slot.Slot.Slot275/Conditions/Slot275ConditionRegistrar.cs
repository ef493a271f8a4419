/*
 * Registers three named conditions with the condition provider: IsRegularSpins, IsFreeSpins and
 * IsFreeSpinsStart. Each is wrapped through ToWrappedShortCondition with the response provider, so
 * the conditions are tested on the responses it supplies rather than on a fixed response.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot275.Conditions
{
    /// <summary>
    /// The conditions slot 275's family reads: regular spins (ConditionalWelcomeSoundComponent), free spins (Slot275StopWinTransitionController) and the free spins' start
    /// (Slot275FooterWithTotalWinComponent).
    /// </summary>
    public class Slot275ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot275ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // One IsFreeSpins instance serves twice: it is registered alone as "IsFreeSpins", and
            // it is also passed with an IsReSpins test into the IsRegularSpin condition.
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            conditionProvider.RegisterCondition("IsRegularSpins", new IsRegularSpin<SpinResponse>(isFreeSpins, new IsReSpins<SpinResponse>()).ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", new IsFreeSpinsStart<SpinResponse>().ToWrappedShortCondition(_responseProvider));
        }
    }
}
