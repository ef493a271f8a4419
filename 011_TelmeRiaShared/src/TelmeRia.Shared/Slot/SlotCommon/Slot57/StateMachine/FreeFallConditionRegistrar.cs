/*
 * Registers a single condition, "IsFreeFall", with the condition provider. The condition is a
 * response condition wrapped with the spin response provider, so it is checked against the
 * provider's current and previous responses.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57.StateMachine
{
    /// <summary>The free-fall slots' conditions: "IsFreeFall", the reels collapse (the icons fall again).</summary>
    public class FreeFallConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public FreeFallConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            conditionProvider.RegisterCondition("IsFreeFall", new IsFreeFall().WrapWithProvider(_responseProvider));
        }

        private class IsFreeFall : IResponseCondition<SpinResponse>
        {
            /// <summary>
            /// When there is no current response yet, the condition is false. The previous response
            /// is never looked at.
            /// </summary>
            public bool IsSatisfied(SpinResponse current, SpinResponse previous) => current != null && current.IsCollapsing;
        }
    }
}
