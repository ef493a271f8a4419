using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors
{
    /// <summary>
    /// An engine activity detector that holds an engine active while a condition on the current and previous spin
    /// responses is satisfied (the slot params map each game mode's engine this way).
    /// </summary>
    public class ActivityConditionEngineAdapter : IActivityEngineDetector
    {
        private readonly ICondition<SpinResponse, SpinResponse> _condition;

        public ActivityConditionEngineAdapter(ICondition<SpinResponse, SpinResponse> condition)
        {
            _condition = condition;
        }

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return _condition.IsSatisfied(current, previous);
        }
    }
}
