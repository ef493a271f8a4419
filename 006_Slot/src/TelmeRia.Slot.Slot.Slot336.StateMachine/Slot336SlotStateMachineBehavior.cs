/*
 * Adds a slot-specific layer to the game state machine on top of the slot, regular, free-spin and
 * re-spin behaviours. It sends the response event when several free-spin states are entered and
 * adds the ScatIcon and ScatIconCollectAll response states. It also wires transitions that route
 * stops and scatters through those states before free spins continue, end or hand over to
 * re-spins. Every decision comes from conditions looked up by name in the condition provider and
 * checked against the response holder, so the keys used here must match registered conditions.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.ReelNetAPI;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.StateMachine
{
    public class Slot336SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
        where TResponse : SpinResponse
    {
        private readonly IConditionProvider _conditionProvider;
        /// <summary>
        /// Fetched once in the constructor; it decides whether Scatter and BeginFreeSpins send the
        /// response event on entry.
        /// </summary>
        private readonly ICondition _startCondition;

        public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot336;

        public Slot336SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
            : base(responseHolder)
        {
            _conditionProvider = conditionProvider;
            _startCondition = conditionProvider.GetCondition<ICondition>("OnStartCondition");
        }

        /// <summary>
        /// Lists the behaviours this one builds on; states used below such as Stop, FreeSpin, Idle
        /// and BeginRespins are not defined in this class.
        /// </summary>
        protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
        {
            yield return StateMachineBehavior.Slot;
            yield return StateMachineBehavior.Regular;
            yield return StateMachineBehavior.FreeSpins;
            yield return StateMachineBehavior.ReSpins;
        }

        /// <summary>
        /// Only entry handlers are attached here. EndOfFreeSpins, FreeSpinRecovery and the two
        /// added response states always send the response event, while Scatter and BeginFreeSpins
        /// send it only when the start condition does not hold.
        /// </summary>
        protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
        {
            builder.OnState("Scatter")
                .SubscribeOnEntered(() =>
                {
                    SendResponseEventAfterStart(stm);
                });

            builder.OnState("BeginFreeSpins")
                .SubscribeOnEntered(() =>
                {
                    SendResponseEventAfterStart(stm);
                });

            builder.OnState("EndOfFreeSpins")
                .SubscribeOnEntered(() =>
                {
                    SendResponseEvent(stm);
                });

            builder.OnState("FreeSpinRecovery")
                .SubscribeOnEntered(() =>
                {
                    SendResponseEvent(stm);
                });

            builder.AddResponseState("ScatIcon").SubscribeOnEntered(() => SendResponseEvent(stm));
            builder.AddResponseState("ScatIconCollectAll").SubscribeOnEntered(() => SendResponseEvent(stm));
        }

        protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
        {
            var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");

            var freeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpins");
            var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsStart");
            var endFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsEnd");

            var reSpinsRecoveryCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpinsRecovery");
            var reSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpins");
            var endReSpinCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsRsEnd");

            var scatIconsAvailableCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsNewScatIconsAvailable");

            var stmScatterToFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("Stm_ScatterToFreeSpins");

            var stmFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("Stm_FreeSpins");
            var stmEndOfFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("Stm_EndFreeSpins");

            // True in either the Stm_FreeSpins or the Stm_EndFreeSpins case, so a stop with new
            // scat icons can divert to ScatIcon in both.
            var stmGeneralFreeSpinCondition = stmFreeSpinsCondition.Or(stmEndOfFreeSpinsCondition);

            // the answer that ends the re-spins is stopped by the re-spin stop (MakeRequestToEndRespins), not the regular one
            builder.From("MakeRequest").RefreshTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop");

            // On init, a response that matches the re-spins recovery condition goes to
            // RespinsRecovery.
            builder
                .From("InitGame")
                    .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("RespinsRecovery", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinsRecoveryCondition));

            // Scatter leaves in one of three ways: RegularSpinToIdle to Idle; ExtraWin when the
            // extra win condition holds and free spins are not starting; or ScatIcon when new scat
            // icons are available together with the scatter-to-free-spins condition.
            builder
                .From("Scatter")
                    .MakeTransitionTo<RegularSpinToIdle<TResponse>>("Idle", t => new RegularSpinToIdle<TResponse>(t, ResponseHolder))
                    .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, startFreeSpinsCondition.GetInverted()))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ScatIcon", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, scatIconsAvailableCondition.And(stmScatterToFreeSpinsCondition)));

            // ExtraWin leads to BeginFreeSpins or BeginRespins only for a mode that is active and
            // not at its end. For example, a response that is both in free spins and at their end
            // takes neither branch here.
            builder
                .From("ExtraWin")
                    .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, freeSpinsCondition.And(endFreeSpinsCondition.GetInverted())))
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginRespins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, reSpinsCondition.And(endReSpinCondition.GetInverted())));

            // EndOfFreeSpins can go to BeginRespins through StopToBeginRespins, or to ExtraWin
            // under the extra win condition.
            builder
                .From("EndOfFreeSpins")
                    .MakeTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins", t => new StopToBeginRespins<TResponse>(t, ResponseHolder))
                    .MakeTransitionTo<ConditionalTransition>("ExtraWin", t => new ConditionalTransition(t, extraWinCondition));

            //For stop
            builder
                .From("Stop")
                    .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("ScatIcon", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, scatIconsAvailableCondition.And(stmGeneralFreeSpinCondition)))
                        .TakeActionFromTransition<StopToFreeSpin<TResponse>>("Stop", "FreeSpin");

            // Together with the Stop-to-ScatIcon branch above, this decides how a stop reaches the
            // scat states. With new scat icons during free spins it goes to ScatIcon; when free
            // spins end without them it goes to ScatIconCollectAll. Both branches reuse the action
            // of the Stop-to-FreeSpin transition.
            builder
                .From("Stop")
                    .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("ScatIconCollectAll", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, endFreeSpinsCondition.And(scatIconsAvailableCondition.GetInverted())))
                        .TakeActionFromTransition<StopToFreeSpin<TResponse>>("Stop", "FreeSpin");

            // ScatIcon moves on to FreeSpin through two transitions, StopToFreeSpin and
            // ScatterToFreeSpin, both given the Stop-to-FreeSpin action.
            builder
                .From("ScatIcon")
                    .BuildTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
                        .TakeActionFromTransition<StopToFreeSpin<TResponse>>("Stop", "FreeSpin")
                    .Then()
                    .BuildTransitionTo<ScatterToFreeSpin<TResponse>>("FreeSpin", t => new ScatterToFreeSpin<TResponse>(t, ResponseHolder))
                        .TakeActionFromTransition<StopToFreeSpin<TResponse>>("Stop", "FreeSpin");

            // ScatIcon can also reach ScatIconCollectAll when the free-spins end condition holds.
            builder
                .From("ScatIcon")
                .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ScatIconCollectAll", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, endFreeSpinsCondition));

            // ScatIconCollectAll exits either to EndOfFreeSpins, built with null as its third
            // argument, or to BeginRespins. Each exit carries the action of the matching
            // transition from Stop.
            builder
                .From("ScatIconCollectAll")
                    .BuildTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder, null))
                        .TakeActionFromTransition<StopToEndFreeSpin<TResponse>>("Stop", "EndOfFreeSpins")
                    .Then()
                    .BuildTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins", t => new StopToBeginRespins<TResponse>(t, ResponseHolder))
                        .TakeActionFromTransition<StopToBeginRespins<TResponse>>("Stop", "BeginRespins");
        }

        /// <summary>
        /// Skips the event while the start condition is satisfied and otherwise behaves like
        /// SendResponseEvent.
        /// </summary>
        private void SendResponseEventAfterStart(ExclusiveState stm)
        {
            if (_startCondition.IsSatisfied()) return;

            SendResponseEvent(stm);
        }
    }
}
