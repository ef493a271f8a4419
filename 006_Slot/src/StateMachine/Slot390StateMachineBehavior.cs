/*
 * Extends the shared game state machine for slot 390, on top of the base, standard re-spin and
 * extra-win behaviors. ConfigureStates makes entry into the free-spin start, scatter,
 * end-of-free-spins, mini-game and idle re-spin states raise the response event.
 * ConfigureTransitions reroutes re-spins through an idle re-spin state, adds the mini-game as a
 * target from init and stop, and drops some inherited transitions. The start condition is read
 * once in the constructor and checked each time free spins begin.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using Monosyne;
using Monosyne.Fsm;
using StateNames = TelmeRia.Core.BaseGame.GameStateMachine.GameStates;

namespace TelmeRia.Slot.Slot.Slot390.StateMachine
{
    public class Slot390StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _startCondition;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot390;

        public Slot390StateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            // This is fetched once and kept, so every entry into free spins checks the same
            // condition instance.
            _startCondition = conditionProvider.GetCondition(ConditionNames.OnStartCondition);
        }

        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            // These are the behaviors this one builds on. Its changes assume their states and
            // transitions already exist, such as the Stop transitions removed further down.
            yield return StateMachineBehavior.Base;
            yield return StateMachineBehavior.StandardRespins;
            yield return StateMachineBehavior.ExtraWin;
        }

        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState(StateNames.BeginFreeSpins)
                .SubscribeOnEntered(() =>
                {
                    // Unlike the other states, entry here is filtered by the start condition.
                    SendResponseEventAfterStart(stm);
                });

            builder
                .OnState(StateNames.Scatter)
                .SubscribeOnEntered(() =>
                {
                    SendResponseEvent(stm);
                });

            builder
                .OnState(StateNames.EndOfFreeSpins)
                .SubscribeOnEntered(() =>
                {
                    SendResponseEvent(stm);
                });

            builder
                .AddResponseState(Slot390Constants.MiniGame)
                .SubscribeOnEntered(() =>
                {
                    SendResponseEvent(stm);
                });

            builder
                .AddResponseState(Slot390Constants.IdleRespin)
                .SubscribeOnEntered(() =>
                {
                    SendResponseEvent(stm);
                });
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var startFreeSpinsCondition = _conditionProvider.GetCondition(ConditionNames.IsFreeSpinsStart);
            var isMiniGame = _conditionProvider.GetCondition(Slot390Constants.IsMiniGame);

            // Matches a response with no free spins left but a positive total. For example,
            // FreeSpins.Count 0 with TotalFreeSpins 8 counts as the end of free spins. The
            // previous response is ignored.
            ResponseFuncCondition<TResponse> endFsConditionFix = new(
                (current, previous) =>
                    current.FreeSpins.Count == 0 && current.TotalFreeSpins > 0
            );

            var reSpinsRecoveryCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>(ResponseConditionNames.IsReSpinsRecovery);
            var startRespinCondition = _conditionProvider.GetCondition(ConditionNames.IsReSpinsStart);

            // rsCondition is cast to the two-response form when the Stop transition is built, so
            // the provider's object must implement both interfaces.
            var rsCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(ResponseConditionNames.IsReSpins);

            builder.From(StateNames.ImmediatelyStop).RefreshTransitionTo<ImmediatelyStopToStop<TResponse>>(StateNames.Stop);

            // On game start, either the mini-game or re-spin recovery can be entered directly,
            // each guarded by its own condition.
            builder.From(StateNames.InitGame)
                .MakeTransitionTo<ConditionalTransition>(Slot390Constants.MiniGame, t => new ConditionalTransition(t, isMiniGame))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                    "RespinsRecovery",
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinsRecoveryCondition));

            // The inherited routes from Stop and BeginRespins into Respins are removed, so
            // re-spins pass through the idle re-spin state added below.
            builder
                .From(StateNames.Stop)
                .RemoveTransitionTo<StopToRespins<TResponse>>(StateNames.Respins)
                .RemoveTransitionTo<StopToEndRespins<TResponse>>(StateNames.EndOfRespins);

            builder
                .From(StateNames.BeginRespins)
                .RemoveTransitionTo<BeginRespinsToRespins<TResponse>>(StateNames.Respins);

            // Recovery now goes straight to making a request instead of entering Respins.
            builder
                .From(StateNames.RespinsRecovery)
                .RemoveTransitionTo<RespinsRecoveryToRespin<TResponse>>(StateNames.Respins)
                .MakeTransitionTo<IdleToMakeRequest>("MakeRequest", t => new IdleToMakeRequest(t));

            builder
                .From(StateNames.BeginRespins)
                .MakeTransitionTo<ConditionalTransition>(Slot390Constants.IdleRespin, t => new ConditionalTransition(t, startRespinCondition));

            // The idle re-spin state leads only to a new request, so each re-spin starts from
            // here.
            builder.From(Slot390Constants.IdleRespin)
                .MakeTransitionTo<IdleToMakeRequest>("MakeRequest", t => new IdleToMakeRequest(t));

            // StopToEndRespins, removed above, is re-added here with an explicit factory, after
            // the idle re-spin transition.
            builder
                .From(StateNames.Stop)
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(Slot390Constants.IdleRespin,
                    t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, (ICondition<TResponse, TResponse>)rsCondition))
                .MakeTransitionTo<StopToEndRespins<TResponse>>(StateNames.EndOfRespins,
                    t => new StopToEndRespins<TResponse>(t, ResponseHolder));

            // These are further exits from Stop: mini-game, free-spin start, then refreshed
            // extra-win and regular-spin transitions.
            builder
                .From(StateNames.Stop)
                .MakeTransitionTo<ConditionalTransition>(Slot390Constants.MiniGame, t => new ConditionalTransition(t, isMiniGame))
                .MakeTransitionTo<ConditionalTransition>("BeginFreeSpins", t => new ConditionalTransition(t, startFreeSpinsCondition))
                .RefreshTransitionTo<StopToExtraWin<TResponse>>("ExtraWin")
                .RefreshTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin");

            // From the mini-game, play can move to free-spin start, a running free spin, the end
            // of free spins via the condition above, or re-spin start below.
            builder
                .From(Slot390Constants.MiniGame)
                .MakeTransitionTo<ConditionalTransition>("BeginFreeSpins", t => new ConditionalTransition(t, startFreeSpinsCondition))
                .MakeTransitionTo<StopToFreeSpin<TResponse>>(StateNames.FreeSpin, t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("EndOfFreeSpins",
                    t =>
                        new ConditionalResponseTransition<TResponse>(t, ResponseHolder, endFsConditionFix)
                    );

            builder
                .From(Slot390Constants.MiniGame)
                .MakeTransitionTo<ConditionalTransition>("BeginRespins", t => new ConditionalTransition(t, startRespinCondition));

            // The end of free spins no longer leads to extra win.
            builder.From(StateNames.EndOfFreeSpins).RemoveTransitionTo<EndOfFreeSpinExtraWinTransition<TResponse>>("ExtraWin");
        }

        /// <summary>
        /// Called only on entering BeginFreeSpins. The response event is skipped while the start
        /// condition holds.
        /// </summary>
        private void SendResponseEventAfterStart(ExclusiveState stm)
        {
            if(!_startCondition.IsSatisfied())
                SendResponseEvent(stm);
        }
    }
}
