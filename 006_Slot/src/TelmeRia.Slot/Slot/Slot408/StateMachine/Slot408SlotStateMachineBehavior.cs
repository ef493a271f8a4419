/*
 * Adjusts the generic slot state machine for this slot, on top of the base slot and Slot339
 * behaviors it declares as required. The response event is sent on entering Scatter and,
 * conditionally, on entering BeginFreeSpins. Scatter is routed to ExtraWin and ExtraWin back to
 * Scatter, while the default ExtraWin transitions from Stop and EndOfFreeSpins are removed.
 * Conditions are fetched by name: the start condition once in the constructor, the others each
 * time transitions are configured.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot408.StateMachine;

public class Slot408SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : TelmeRia.Core.ReelNetAPI.SpinResponse
{
    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot408;

    private readonly IConditionProvider _conditionProvider;
    private readonly ICondition _startCondition;

    public Slot408SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider)
        : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
        // Resolved once here and checked every time BeginFreeSpins is entered.
        _startCondition = conditionProvider.GetCondition<ICondition>("OnStartCondition");
    }

    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Slot;
        yield return StateMachineBehavior.Slot339;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        // Entering Scatter always sends the response event. Entering BeginFreeSpins sends it only
        // after the start-condition check below.
        builder.OnState("Scatter")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
        
        builder.OnState("BeginFreeSpins")
            .SubscribeOnEntered(() => SendResponseEventAfterStart(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        var isExtraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
        var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
        var startFreeSpinsCondition = _conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
        
        // Scatter moves to ExtraWin through StopToExtraWin. It is built with the extra-win
        // condition plus a response condition that ignores its arguments and only asks whether
        // free spins are starting.
        builder.From("Scatter").MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", 
            t => new StopToExtraWin<TResponse>((AbstractState)t, ResponseHolder, isExtraWin, 
                new ResponseFuncCondition<TelmeRia.Core.ReelNetAPI.SpinResponse>(
                    (r, _) => startFreeSpinsCondition.IsSatisfied())));

        // ExtraWin returns to Scatter when the scatter condition holds. This transition then takes
        // the action of the Stop-to-Scatter transition.
        builder.From("ExtraWin")
            .BuildTransitionTo<ConditionalTransition>("Scatter",
                t => new ConditionalTransition((AbstractState)t, isScatter))
            .TakeActionFromTransition<StopToScatter<TResponse>>("Stop", "Scatter");
        
        // With these removals, ExtraWin is reached here only through the Scatter route configured
        // above.
        builder.From("EndOfFreeSpins").RemoveTransitionTo<EndOfFreeSpinExtraWinTransition<TResponse>>("ExtraWin");
        builder.From("Stop").RemoveTransitionTo<StopToExtraWin<TResponse>>("ExtraWin");
    }
    
    /// <summary>
    /// Skips the response event on entering BeginFreeSpins whenever the start condition holds.
    /// </summary>
    private void SendResponseEventAfterStart(ExclusiveState stm)
    {
        if(!_startCondition.IsSatisfied()) 
            SendResponseEvent(stm);
    }
}
