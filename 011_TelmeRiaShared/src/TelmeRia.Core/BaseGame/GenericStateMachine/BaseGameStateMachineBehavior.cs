/*
 * Builds the core slot flow: start, idle, request and stop, then the outcome states a response
 * leads to (regular spin, scatter, bonus, free spins), and back to idle or to a new request.
 * ConfigureStates adds the states and ConfigureTransitions wires them. GenericGameStateMachine
 * calls the first for every behavior before it calls the second. Stop and the outcome states
 * repost the current response when entered, so the response that moved the machine into them is
 * offered again to their own outgoing transitions.
 */
using ExclusiveState = Monosyne.Fsm.ExclusiveState;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    /// <summary>
    /// The base of every slot's game state machine: start, idle, request, stop (at once when the player asks), and the regular spin, free spins,
    /// scatter and bonus that a response leads to. States that decide by the response post it again on entering.
    /// </summary>
    public class BaseGameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        /// <summary>
        /// Used only as the MakeRequest state's requestor.
        /// </summary>
        private readonly ISpinRequestor<TResponse> _spinRequestor;

        public BaseGameStateMachineBehavior(ResponseHolder<TResponse> responseHolder, ISpinRequestor<TResponse> spinRequestor) : base(responseHolder)
        {
            _spinRequestor = spinRequestor;
        }

        /// <summary>
        /// Other behaviors list Base among their requirements, so the ordering configures this one
        /// first and their transitions can start from the states it adds.
        /// </summary>
        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Base;

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.AddResponseState("InitGame");
            builder.AddResponseState("Idle");
            builder.AddState(new MakeRequest<TResponse>("MakeRequest", ResponseHolder, _spinRequestor));
            // Stop must be added before the loop. The loop's AddResponseState("Stop") then finds
            // this StopState and only subscribes to it, instead of adding a plain response state
            // named Stop.
            builder.AddState(new StopState<TResponse>("Stop", ResponseHolder));
            foreach (var state in new[] { "Stop", "ImmediatelyStop", "RegularSpin", "Scatter", "Bonus", "BonusRecovery", "BeginFreeSpins", "FreeSpin", "EndOfFreeSpins", "FreeSpinRecovery" })
            {
                builder.AddResponseState(state);
                // The handler reads the current response when the state is entered, not when it is
                // subscribed.
                builder.OnState(state).SubscribeOnEntered(() => SendResponseEvent(stm));
            }
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Which of these fires is decided by the transition classes against the start response
            // that DoStart posts.
            builder.From("InitGame")
                   .MakeTransitionTo("Idle", t => new InitToIdle<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("FreeSpinRecovery", t => new InitToFreeSpinRecovery<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("BonusRecovery", t => new InitToBonusRecovery<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Scatter", t => new InitToScatter<TResponse>(t, ResponseHolder));
            builder.From("Idle").MakeTransitionTo("MakeRequest", t => new IdleToMakeRequest(t));
            // All five lead to Stop and differ only by type. A later behavior that removes or
            // refreshes one must name its type, since both calls match by type, source and target.
            builder.From("MakeRequest")
                   .MakeTransitionTo("Stop", t => new MakeRequestToStopScatter<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Stop", t => new MakeRequestToStopBonus<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Stop", t => new MakeRequestToStopBeginFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Stop", t => new MakeRequestToStopFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Stop", t => new MakeRequestToStopRegularSpin<TResponse>(t, ResponseHolder));
            // Stop reposts the response the request brought, and one of these takes it to its
            // outcome state. ImmediatelyStop leads back to Stop.
            builder.From("Stop")
                   .MakeTransitionTo("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("Bonus", t => new StopToBonus<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("ImmediatelyStop", t => new StopToImmediatelyStop<TResponse>(t, ResponseHolder));
            builder.From("ImmediatelyStop").MakeTransitionTo("Stop", t => new ImmediatelyStopToStop<TResponse>(t, ResponseHolder));
            builder.From("RegularSpin").MakeTransitionTo("Idle", t => new RegularSpinToIdle<TResponse>(t, ResponseHolder));
            builder.From("Scatter")
                   .MakeTransitionTo("Bonus", t => new ScatterToBonus<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("FreeSpin", t => new ScatterToFreeSpin<TResponse>(t, ResponseHolder))
                   .MakeTransitionTo("RegularSpin", t => new ScatterToRegularSpin<TResponse>(t, ResponseHolder));
            // The factory runs once per AddTransition, so Bonus and BonusRecovery each get their
            // own five transition objects.
            foreach (var bonus in new[] { "Bonus", "BonusRecovery" })
                builder.From(bonus)
                       .MakeTransitionTo("Scatter", t => new BonusToScatter<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("BeginFreeSpins", t => new BonusToBeginFreeSpin<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("FreeSpin", t => new BonusToFreeSpin<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("EndOfFreeSpins", t => new BonusToEndFreeSpin<TResponse>(t, ResponseHolder))
                       .MakeTransitionTo("RegularSpin", t => new BonusToRegularSpin<TResponse>(t, ResponseHolder));
            // BeginFreeSpins gets this transition before the one to FreeSpin that is added below.
            foreach (var freeSpin in new[] { "BeginFreeSpins", "FreeSpin", "FreeSpinRecovery" })
                builder.From(freeSpin).MakeTransitionTo("MakeRequest", t => new FreeSpinToMakeRequest(t));
            builder.From("BeginFreeSpins").MakeTransitionTo("FreeSpin", t => new BeginFreeSpinToFreeSpin<TResponse>(t, ResponseHolder));
            builder.From("EndOfFreeSpins").MakeTransitionTo("Idle", t => new EndFreeSpinToIdle<TResponse>(t, ResponseHolder));
        }
    }
}
