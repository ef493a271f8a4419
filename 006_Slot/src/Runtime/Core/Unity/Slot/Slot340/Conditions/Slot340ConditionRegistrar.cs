/*
 * Registers the named conditions that tell apart regular spins, the free-spins start, free spins,
 * their end and jackpot events, most of them read from the current and previous spin responses.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot340.Conditions
{
    public class Slot340ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot340ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
            // True only on the spin that enters free spins: a previous response with no free spins
            // and a current one with some, for example counts 0 then 10.
            var freeSpinsStartCondition = new FuncCondition(
                () => _responseProvider.Previous != null
                      && _responseProvider.Previous.FreeSpins.Count == 0
                      && _responseProvider.Current != null
                      && _responseProvider.Current.FreeSpins.Count > 0);

            // A spin is regular only when it is neither a free spin nor the free-spins start.
            var isRegularSpins = isFreeSpins
                .Or(freeSpinsStartCondition)
                .GetInverted();
            
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", freeSpinsStartCondition);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd);
            // Evaluated on a ProgressiveState, true once its currentProgress is above zero.
            conditionProvider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>
                (state => state.currentProgress > 0));
            conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
        }
    }
}
