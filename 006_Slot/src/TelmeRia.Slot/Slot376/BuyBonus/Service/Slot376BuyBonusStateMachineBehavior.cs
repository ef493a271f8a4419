/*
 * Adds bonus purchase handling to the game state machine, on top of the Common behavior it
 * declares as required. It lets the machine go straight from Idle to BeginFreeSpins when the
 * IsBuyBonusTriggered condition holds. It also sends the held response event on entering the
 * Scatter state.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using Monosyne.Fsm;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus.Service;

public class Slot376BuyBonusStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;

    public Slot376BuyBonusStateMachineBehavior(
        ResponseHolder<TResponse> responseHolder,
        IConditionProvider conditionProvider)
        : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
    }

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.BuyBonus;

    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Common;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        // SendResponseEvent gets the state machine passed in and runs on each entry into Scatter.
        builder.OnState("Scatter").SubscribeOnEntered(() => SendResponseEvent(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // The condition is looked up by name once, when transitions are configured, and shared by
        // the transition.
        ICondition buyBonusTriggered = _conditionProvider.GetCondition<ICondition>("IsBuyBonusTriggered");
        builder.From("Idle").MakeTransitionTo<ConditionalTransition>("BeginFreeSpins", t => new ConditionalTransition(t, buyBonusTriggered));
    }
}
