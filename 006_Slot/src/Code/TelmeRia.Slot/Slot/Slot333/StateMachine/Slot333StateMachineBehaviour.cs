/*
 * Configures the Slot333 game state machine on top of five required behaviors. Entering the
 * Scatter or EndOfFreeSpins state sends the response event. Transitions lead from BonusRecovery
 * and Bonus to BeginRespins, from Stop to Scatter or Bonus, and a refreshed one from Stop to
 * ExtraWin. Conditions read the current and previous responses from the ResponseHolder given to
 * the constructor.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot333.Transitions;
using Monosyne.Fsm;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Slot.RespinsSlot.Transitions;

namespace TelmeRia.Slot.Slot.Slot333.StateMachine;

public class Slot333StateMachineBehaviour<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot333;

    public Slot333StateMachineBehaviour(ResponseHolder<TResponse> responseHolder)
        : base(responseHolder)
    {
    }

    /// <summary>
    /// These are the behaviors this one depends on, yielded in this order.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.SlotBase;
        yield return StateMachineBehavior.SlotStops;
        yield return StateMachineBehavior.QuestProgressOfferBehavior;
        yield return StateMachineBehavior.SlotSwitcher;
        yield return StateMachineBehavior.RespinsSlot;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        // Both states send the response event for stm when entered.
        builder
            .OnState("Scatter")
            .SubscribeOnEntered(() => SendResponseEvent(stm));

        builder
            .OnState("EndOfFreeSpins")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // This fires only on the first response with respins: previous 0 and current 3 passes,
        // previous 2 and current 1 does not, and a null previous never passes.
        var bonusToBeginRespins = new ResponseFuncCondition<TResponse>(
            (c, p) => c.ReSpinCount > 0 && p != null && p.ReSpinCount == 0);

        // The previous response is ignored; only the current IsScatter flag decides.
        var stopToScatter = new ResponseFuncCondition<TResponse>((c, _) => c.IsScatter);

        // No condition object is used here; whether the move happens is left to
        // Slot333BonusRecoveryToBeginRespinsTransition.
        builder
            .From("BonusRecovery")
            .MakeTransitionTo<Slot333BonusRecoveryToBeginRespinsTransition<TResponse>>("BeginRespins", t =>
                new Slot333BonusRecoveryToBeginRespinsTransition<TResponse>(t, ResponseHolder));

        builder
          .From("Bonus")
          .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("BeginRespins",
              t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, bonusToBeginRespins))
          .TakingActionFromOther<BonusToBeginRespins<SpinResponse>>("Bonus");

        // The Scatter and Bonus targets from Stop are built in one chain joined by Then, each
        // taking the action of the matching generic transition type from Stop.
        builder
            .From("Stop")
            .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("Scatter",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, stopToScatter))
            .TakingActionFromOther<StopToScatter<SpinResponse>>("Stop")
            .Then()
            .BuildTransitionTo<Slot333StopToBonusTransition<TResponse>>("Bonus", t =>
                new Slot333StopToBonusTransition<TResponse>(t, ResponseHolder))
            .TakingActionFromOther<StopToBonus<SpinResponse>>("Stop");

        // ExtraWin from Stop is refreshed with the generic StopToExtraWin type.
        builder
            .From("Stop")
            .RefreshTransitionTo<StopToExtraWin<SpinResponse>>("ExtraWin");
    }
}
