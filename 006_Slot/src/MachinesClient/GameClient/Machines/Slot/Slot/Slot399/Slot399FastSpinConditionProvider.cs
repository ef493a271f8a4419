/*
 * Answers whether fast spin is on for slot 399 by evaluating the "IsFastSpinEnabled" condition.
 * The condition is looked up once, when the object is built, and evaluated again on every call.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin;

namespace TelmeRia.Slot.Slot.Slot399 {
    public class Slot399FastSpinConditionProvider : ISlotFastSpinConditionProvider {
        private readonly ICondition _isFastSpin;

        public Slot399FastSpinConditionProvider(IConditionProvider conditionProvider) {
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        /// <summary>
        /// Each call re-evaluates, so the result follows the condition's current state.
        /// </summary>
        public bool IsFastSpinEnabled() => _isFastSpin.IsSatisfied();
    }
}
