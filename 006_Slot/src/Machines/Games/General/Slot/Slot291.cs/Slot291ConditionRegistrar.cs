/*
 * Registers an "IsBonusRecovery" condition that the condition provider can query by name.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot291
{
    public class Slot291ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot291ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // The lambda is evaluated each time the condition is queried, not once at
            // registration. It holds only while there is no previous spin response and the
            // start-game response reports a bonus.
            conditionProvider.RegisterCondition("IsBonusRecovery",
                new FuncCondition(() => _responseProvider.Previous == null && _startGameResponseProvider.Response.HasBonus));
        }
    }
}
