/*
 * Changes how the shared state machine reaches the Bonus state. The Stop to Bonus transition fires
 * only for an external bonus without an extra win. A new ExtraWin to Bonus transition lets a bonus
 * that comes with an extra win enter Bonus after the extra win.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.ExternalBonusGame;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot313;

public class Slot313StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot313;
    
    public Slot313StateMachineBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder) : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
    }

    /// <summary>
    /// These behaviors are required before this one, so their states and transitions already exist
    /// when the transitions below are edited.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Base;
        yield return StateMachineBehavior.Slot286;
        yield return StateMachineBehavior.Slot237;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // "IsExtraWin" must already be registered with the provider when transitions are
        // configured. The inversion means "no extra win".
        var normalWinExtraCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin").GetInverted();
        var isBonusWithoutExtraWin = new IsExternalBonus<SpinResponse>().And(normalWinExtraCondition.WrapForResponse<SpinResponse>());

        // The existing conditional Stop to Bonus transition is removed and rebuilt with the
        // stricter condition. The StopToBonus action is taken over so entering Bonus still runs
        // it.
        builder
            .From("Stop")
            .RemoveTransitionTo<ConditionalResponseTransition<TResponse>>("Bonus")
            .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("Bonus", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, (ICondition<TResponse, TResponse>)isBonusWithoutExtraWin))
            .TakingActionFromOther<StopToBonus<TResponse>>("Stop"); 
        
        // Here only the external bonus is checked, because the extra win has already been handled
        // in ExtraWin.
        builder
            .From("ExtraWin")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Bonus", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, new IsExternalBonus<TResponse>()));
    }
}
