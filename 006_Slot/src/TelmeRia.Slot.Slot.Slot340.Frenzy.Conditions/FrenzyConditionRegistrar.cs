/*
 * Publishes the four frenzy state checks of IFrenzyStateProvider, plus their union, as named
 * conditions that other code looks up by name.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Conditions
{
    public class FrenzyConditionRegistrar : IConditionRegistrar
    {
        private readonly IFrenzyStateProvider _frenzyStateProvider;

        public FrenzyConditionRegistrar(IFrenzyStateProvider frenzyStateProvider)
        {
            _frenzyStateProvider = frenzyStateProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Each lambda asks the provider when the condition is checked, not at registration, so
            // results follow the live frenzy state.
            var isFrenzyStartCondition = new FuncCondition(() => _frenzyStateProvider.IsFrenzyStart());
            var isFrenzyCondition = new FuncCondition(() => _frenzyStateProvider.IsFrenzy());
            var isFrenzyEnd = new FuncCondition(() => _frenzyStateProvider.IsFrenzyEnd());
            var isFrenzyRecovery = new FuncCondition(() => _frenzyStateProvider.IsFrenzyRecovery());
            // Satisfied when any one of the four frenzy conditions holds.
            var isAnyFrenzy = isFrenzyStartCondition
                .Or(isFrenzyCondition)
                .Or(isFrenzyEnd)
                .Or(isFrenzyRecovery);
            
            // These names are lookup keys: FrenzyFakeReelsProvider fetches "IsFrenzyRecovery" and
            // "IsFrenzyStart" by them, so both sides must stay in step.
            conditionProvider.RegisterCondition("IsFrenzyStart", isFrenzyStartCondition);
            conditionProvider.RegisterCondition("IsFrenzy", isFrenzyCondition);
            conditionProvider.RegisterCondition("IsFrenzyEnd", isFrenzyEnd);
            conditionProvider.RegisterCondition("IsFrenzyRecovery", isFrenzyRecovery);
            conditionProvider.RegisterCondition("IsAnyFrenzyMode", isAnyFrenzy);
        }
    }
}
