/*
 * Adds this slot's states and transitions to the shared game state machine. It builds on the
 * common, bonus, free-spin and respin behaviors. Entering any of four states raises a response
 * event. For BeginFreeSpins that happens only while the start condition is not satisfied. Extra
 * transitions link Scatter and ExtraWin in both directions, lead from the end of free spins to
 * respins or an extra win, and recover respins from the initial game state. Conditions come from
 * the condition provider by name, so each name must be registered there.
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
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot367.StateMachine;

public class Slot367SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    private readonly ICondition _startCondition;
    private readonly IConditionProvider _conditionProvider;

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot367;

    public Slot367SlotStateMachineBehavior(
        ResponseHolder<TResponse> responseHolder,
        IConditionProvider conditionProvider) : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
        // Fetched once at construction and checked on every entry into BeginFreeSpins.
        _startCondition = conditionProvider.GetCondition<ICondition>("OnStartCondition");
    }
    
    /// <summary>
    /// These behaviors must be configured as well for the states and transitions named below to
    /// exist.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Common;
        yield return StateMachineBehavior.Bonus;
        yield return StateMachineBehavior.FreeSpin;
        yield return StateMachineBehavior.ReSpin;
    }
    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        // Entering BeginFreeSpins raises the response event only when OnStartCondition is not
        // satisfied.
        builder.OnState("BeginFreeSpins")
            .SubscribeOnEntered(() => {
                SendResponseEventAfterStart(stm);
            });

        builder.OnState("Scatter")
            .SubscribeOnEntered(() => {
                SendResponseEvent(stm);
            });

        builder.OnState("EndOfFreeSpins")
            .SubscribeOnEntered(() => {
                SendResponseEvent(stm);
            });

        builder.OnState("FreeSpinRecovery")
            .SubscribeOnEntered(() => {
                SendResponseEvent(stm);
            });
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // Conditions are looked up by name on each ConfigureTransitions call; a missing name fails
        // here.
        var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
        var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
        var reSpinsRecoveryCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsReSpinsRecovery");
        var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("IsFreeSpinsStart");

        // Scatter moves to ExtraWin through StopToExtraWin, which gets both the extra-win and
        // free-spins-start conditions.
        builder.From("Scatter")
            .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>((AbstractState)t, ResponseHolder, isExtraWin, startFreeSpinsCondition));

        // ExtraWin goes back to Scatter when isScatter holds, and takes its Stop action from
        // StopToScatter.
        builder.From("ExtraWin")
            .BuildTransitionTo<ConditionalTransition>("Scatter", t => new ConditionalTransition((AbstractState)t, isScatter))
            .TakeActionFromTransition<StopToScatter<TResponse>>("Stop", "Scatter");

        // The end of free spins can lead to respins or, when isExtraWin holds, to ExtraWin.
        builder.From("EndOfFreeSpins")
            .MakeTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins", t => new StopToBeginRespins<TResponse>((AbstractState)t, ResponseHolder))
            .MakeTransitionTo<ConditionalTransition>("ExtraWin", t => new ConditionalTransition((AbstractState)t, isExtraWin));

        // Respins are recovered from InitGame when the response satisfies IsReSpinsRecovery.
        builder.From("InitGame")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("RespinsRecovery", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, reSpinsRecoveryCondition));
    }

    private void SendResponseEventAfterStart(ExclusiveState stm)
    {
        if (!_startCondition.IsSatisfied())
            SendResponseEvent(stm);
    }
}
