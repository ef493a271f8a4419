/*
 * Answers whether fast spin is enabled from a condition that is looked up once by key at
 * construction and checked again on every IsFastSpinEnabled call.
 */
using TelmeRia.Core.Conditions;

namespace TelmeRia.Shared.Slot.FastSpin
{
    public class FastSpinConditionProvider : ISlotFastSpinConditionProvider
    {
        private readonly ICondition _isFastSpin;

        public FastSpinConditionProvider(IConditionProvider conditionProvider, string conditionKey)
        {
            _isFastSpin = conditionProvider.GetCondition<ICondition>(conditionKey);
        }

        public bool IsFastSpinEnabled()
        {
            return _isFastSpin.IsSatisfied();
        }
    }
}
