using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.RespinsSlot
{
    /// <summary>
    /// The last free spin starts (or plays) re-spins: the re-spins go first, and the free spins end after them. From the
    /// stop the end of the free spins is tried after the re-spin transitions, and from the end of the re-spins the
    /// end of the free spins is tried before idle.
    /// </summary>
    public class RespinFreeSpinEndOverlapBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : TelmeRia.Core.ReelNetAPI.SpinResponse
    {
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.RespinOrHoldRespin;

        public RespinFreeSpinEndOverlapBehavior(ResponseHolder<TResponse> responseHolder) : base(responseHolder)
        {
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.ReSpinBehavior;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            builder.From("Stop")
                   .RefreshTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins");

            builder.From("EndOfRespins")
                   .MakeTransitionTo("EndOfFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                        new ResponseFuncCondition<TResponse>((response, previous) => SpinOutcome.IsFreeSpinsEnd(response))))
                   .RefreshTransitionTo<EndRespinsToEndFreeSpin<TResponse>>("EndOfFreeSpins")
                   .RefreshTransitionTo<EndRespinsToIdle<TResponse>>("Idle");
        }
    }
}
