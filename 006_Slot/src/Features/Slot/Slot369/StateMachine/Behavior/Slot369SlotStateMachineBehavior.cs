/*
 * Adds the wheel mini-game and free-spin frames to the slot state machine built by the required
 * game and slot behaviors. ConfigureStates creates the FreeSpinFrames and Wheel response states
 * and hooks several existing states, so that entering any of them raises a response event on the
 * given machine. ConfigureTransitions routes Stop into FreeSpinFrames, routes Stop or InitGame
 * into Wheel when the spin or start-game response names the mini-game route, and leaves Wheel for
 * a regular spin, an extra win or a scatter. Conditions are fetched by name from the condition
 * provider, so the names used here must match those registered by Slot369ConditionRegistrar.
 */
using System.Collections.Generic;
using Monosyne.Fsm;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;

namespace TelmeRia.Slot.Slot.Slot369.StateMachine
{
    public class Slot369SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        public override StateMachineBehavior BehaviorType { get; } = StateMachineBehavior.Slot369StateMachine;

        private readonly IConditionProvider _conditionProvider;

        public Slot369SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// The transitions below start from states such as Stop and InitGame that this class does
        /// not add, so both of these behaviors are declared as required.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.GameStateMachine;
            yield return StateMachineBehavior.SlotStateMachine;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            // AddResponseState creates new states, while OnState attaches the same entry handler
            // to states that already exist. Each entry calls SendResponseEvent with the machine
            // passed in.
            builder.AddResponseState("FreeSpinFrames")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("Wheel")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("Scatter")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("BeginFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.OnState("FreeSpinRecovery")
                .SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            var regularSpinCondition = new IsRegularSpin<SpinResponse>(isFreeSpins, isReSpins);
            // Looked up by a literal name rather than a Slot369ConditionConstants entry, and used
            // only by the Wheel to ExtraWin transition together with the regular-spin condition.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            // IS_WHEEL_GAME is registered as a plain FuncCondition and is wrapped here, while
            // IS_WHEEL_GAME_RECOVERY is registered already wrapped, which is why the two lookups
            // differ. Both compare NextRoute with "miniGame", one on the spin response and the
            // other on the start-game response.
            var wheelGameCondition = _conditionProvider.GetCondition<ICondition>(Slot369ConditionConstants.IS_WHEEL_GAME).WrapForResponse<TResponse>();
            var wheelGameRecoveryCondition = _conditionProvider.GetCondition<ResponseFuncCondition<TResponse>>(Slot369ConditionConstants.IS_WHEEL_GAME_RECOVERY).ToResponseCondition<TResponse>();

            builder.From("Stop")
            .BuildTransitionTo<StopToFreeSpin<TResponse>>("FreeSpinFrames",
            t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
            .TakeActionFromTransition<StopToFreeSpin<TResponse>>("Stop", "FreeSpin");

            builder.From("FreeSpinFrames")
                .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("Stop", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder));

            // When the game is initialised, the machine enters Wheel directly if the start-game
            // response points to the mini-game.
            builder.From("InitGame")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Wheel",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wheelGameRecoveryCondition));

            builder.From("Stop")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Wheel",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wheelGameCondition));

            // Leaving Wheel offers three exits. Which one fires depends on each transition class,
            // and ExtraWin also needs extraWinCondition and regularSpinCondition.
            builder.From("Wheel")
                .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, regularSpinCondition))
                .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder));
        }
    }
}
