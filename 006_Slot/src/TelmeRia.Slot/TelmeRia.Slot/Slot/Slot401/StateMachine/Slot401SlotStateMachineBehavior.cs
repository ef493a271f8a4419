/*
 * Adds Slot401 rules on top of the regular-spin and free-spin state machine behaviours that it
 * requires. Entering the Scatter state sends the response event. The MakeRequest and Stop
 * transitions are refreshed with their re-spin variants, and EndOfFreeSpins gains a conditional
 * path to ExtraWin for a re-spin series that ends on the last free spin.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.StateMachine;

public class Slot401SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slat401;

    public Slot401SlotStateMachineBehavior(ResponseHolder<TResponse> responseHolder, IConditionProvider conditionProvider) : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
    }

    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.RegularSpins;
        yield return StateMachineBehavior.FreeSpins;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        builder.OnState("Scatter")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // True when the previous response still had re-spins left, the current one has none,
        // neither response lists remaining free spins, and the current one reports a free-spin
        // total. For example, p.ReSpinCount 1, p.TotalReSpins 3, c.ReSpinCount 0, both FreeSpins
        // empty and c.TotalFreeSpins 10 gives true, while a null previous response gives false.
        var conditionForRespinInLastFreeSpinSpin =
            new ResponseFuncCondition<TResponse>((c, p) => 
                p != null 
                && p.ReSpinCount > 0 
                && c.ReSpinCount == 0
                && p.TotalReSpins > 0 
                && p.FreeSpins.Count == 0 
                && c.FreeSpins.Count == 0 
                && c.TotalFreeSpins > 0);

        // the answer that ends the re-spins is stopped by the re-spin stop (MakeRequestToEndRespins), not the regular one
        builder.From("MakeRequest").RefreshTransitionTo<MakeRequestToStopRegularSpin<TResponse>>("Stop");
        // and the spin that begins them with an extra win goes to it first (StopToBeginReSpinsExtraWin), where its win is paid
        builder.From("Stop").RefreshTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins");

        // The transition is built through a factory so that it gets this behaviour's
        // ResponseHolder and checks the re-spin condition against the current and previous
        // responses.
        builder
            .From("EndOfFreeSpins")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                "ExtraWin", t => new ConditionalResponseTransition<TResponse>((AbstractState)t, ResponseHolder, conditionForRespinInLastFreeSpinSpin)
            );
    }
}
