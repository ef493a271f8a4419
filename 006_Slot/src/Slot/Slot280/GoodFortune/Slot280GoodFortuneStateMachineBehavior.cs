/*
 * Adds a GoodFortune state to the game state machine. From MakeRequest the machine moves to
 * GoodFortune when the IsGoodFortune condition holds. On entering, the state sends the current
 * response as a ResponseEvent to drive one of its outgoing transitions to Stop. Those transitions
 * cover scatter, regular spin, free-spins begin and play, bonus, and re-spins begin, play and end.
 * Each one takes its action from the MakeRequest state.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot280.GoodFortune;

public class Slot280GoodFortuneStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;

    public Slot280GoodFortuneStateMachineBehavior(ResponseHolder<TResponse> responseHolder,
        IConditionProvider conditionProvider)
        : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
    }
    
    public override StateMachineBehavior BehaviorType => StateMachineBehavior.GoodFortune;

    /// <summary>
    /// The transitions below refer by name to MakeRequest and Stop, states this behaviour does not
    /// add itself.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior() =>
        new[] { StateMachineBehavior.Base, StateMachineBehavior.Scatters,
            StateMachineBehavior.FreeSpins, StateMachineBehavior.ReSpins };
    
    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        builder
            .AddResponseState("GoodFortune")
            .SubscribeOnEntered(() =>
            {
                stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse));
            });
    }
    
    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // The condition is resolved by the name IsGoodFortune, so the class that decides depends
        // on what the provider has registered under that name.
        var goodFortuneCondition = _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsGoodFortune");

        builder
            .From("MakeRequest")
            .MakeTransitionTo("GoodFortune",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, goodFortuneCondition));
        
        // All eight transitions target Stop and differ only in their transition class. Each
        // chained TakeActionFromState attaches the action of the MakeRequest state to that path.
        builder
            .From("GoodFortune")
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopScatter<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then()
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopRegularSpin<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then()
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopBeginFreeSpin<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then()
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopFreeSpin<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then() 
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopBonus<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then()
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopBeginRespins<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then()
            .BuildTransitionTo("Stop",
                t => new MakeRequestToStopRespins<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest")
            .Then()
            .BuildTransitionTo("Stop",
                t => new MakeRequestToEndRespins<TResponse>(t, ResponseHolder))
            .TakeActionFromState("MakeRequest");
    }
}
