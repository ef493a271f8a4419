using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>
    /// The jackpot state in the respins: from the "Jackpot" state (JackpotStateMachineBehavior's) the respins go on
    /// (to the next respin, or to their end) as they would from the stop.
    /// </summary>
    public class ReSpinsJackpotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        public ReSpinsJackpotStateMachineBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpinsJackpot;

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Jackpot;
            yield return StateMachineBehavior.Respins;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder
                .From(JackpotStateMachineBehavior<TResponse>.JackpotState)
                .MakeTransitionTo<StopToEndRespins<TResponse>>("EndOfRespins", t => new StopToEndRespins<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToRespins<TResponse>>("Respins", t => new StopToRespins<TResponse>(t, ResponseHolder));
        }
    }
}
