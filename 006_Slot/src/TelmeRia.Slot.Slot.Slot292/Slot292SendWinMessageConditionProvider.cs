/*
 * Reports the win-message condition as satisfied only while the "IsFreeSpinsEnd" condition, looked
 * up by name on each call, is satisfied.
 */
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292SendWinMessageConditionProvider : ISendWinMessageConditionProvider
    {
        private readonly IConditionProvider _conditionProvider;

        public bool IsConditionSatisfied() => _conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd").IsSatisfied();

        public Slot292SendWinMessageConditionProvider(IConditionProvider conditionProvider)
        {
            _conditionProvider = conditionProvider;
        }
    }
}
