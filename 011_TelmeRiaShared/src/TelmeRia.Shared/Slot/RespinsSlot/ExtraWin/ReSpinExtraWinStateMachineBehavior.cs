/*
 * Adds extra-win transitions around re-spins to the game state machine, on top of the re-spins,
 * free spins and extra win behaviors it requires, and adds no states of its own. After the last
 * re-spin, EndOfRespins can go to ExtraWin through a transition given the extra win condition and
 * the free-spin condition. From ExtraWin the machine goes on to FreeSpin, Idle or Scatter. A stop
 * that starts re-spins can also go to ExtraWin, and from there to BeginRespins.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.RespinsSlot.ExtraWin
{
    /// <summary>
    /// The extra win (big, mega, super win) around the re-spins: shown after the last re-spin before the free spins, the
    /// scatter or idle, and shown after the spin that starts the re-spins before they begin.
    /// </summary>
    public class ReSpinExtraWinStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReSpinsExtraWin;

        public ReSpinExtraWinStateMachineBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.ReSpins;
            yield return StateMachineBehavior.FreeSpins;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            // Combines the re-spins end check with the inverted free-spins end check; only the
            // EndOfRespins to ExtraWin transition uses it.
            var freeSpinCondition = new CompositeResponseCondition<TResponse>(
                new IsReSpinsEnd<TResponse>(),
                new IsFreeSpinsEnd<TResponse>().GetInverted());

            // Besides the re-spins end check, this nests a combination of the free-spins end check
            // and the inverted scatter check; it is the only guard on the ExtraWin to Idle
            // transition.
            var isReSpinsEnd = new CompositeResponseCondition<TResponse>(
                new IsReSpinsEnd<TResponse>(),
                new CompositeResponseCondition<TResponse>(
                    new IsFreeSpinsEnd<TResponse>(),
                    new IsScatter<TResponse>().GetInverted()));
            var reSpinStartCondition = new IsReSpinsStart<TResponse>();
            // The extra win check is fetched by the name "IsExtraWin" from the condition provider,
            // and both transitions into ExtraWin share it.
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            builder
                .From("EndOfRespins")
                    .MakeTransitionTo<EndRespinsToExtraWinTransition<TResponse>>("ExtraWin",
                        t => new EndRespinsToExtraWinTransition<TResponse>(t, ResponseHolder, extraWinCondition, freeSpinCondition));

            builder
                .From("ExtraWin")
                    .MakeTransitionTo<EndRespinsToFreeSpin<TResponse>>("FreeSpin",
                        t => new EndRespinsToFreeSpin<TResponse>(t, ResponseHolder))
                    .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Idle",
                        t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isReSpinsEnd))
                    .MakeTransitionTo<EndRespinsToScatter<TResponse>>("Scatter",
                        t => new EndRespinsToScatter<TResponse>(t, ResponseHolder));

            builder
                .From("Stop")
                    .MakeTransitionTo<StopToBeginReSpinsExtraWin<TResponse>>("ExtraWin",
                        t => new StopToBeginReSpinsExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, reSpinStartCondition));

            // This second From("ExtraWin") block adds to the same source state; its transition to
            // BeginRespins takes its action from the Stop state, through TakeActionFromState.
            builder
                .From("ExtraWin")
                    .BuildTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins",
                        t => new StopToBeginRespins<TResponse>(t, ResponseHolder))
                    .TakeActionFromState("Stop");
        }
    }
}
