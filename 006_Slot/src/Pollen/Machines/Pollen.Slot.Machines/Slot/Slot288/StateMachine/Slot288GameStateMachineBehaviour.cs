/*
 * Adds a wild-replacement step to the slot's state machine. After the reels stop, an ExpandIcons
 * state is entered when the response has expanded icons, and from there the machine leaves through
 * its own set of stop-style exits. It declares free-spin and bonus behaviours as required.
 * Entering ExpandIcons, Scatter, EndOfFreeSpins or BeginFreeSpins sends a response event, and
 * Scatter gains a conditional path to BeginFreeSpins.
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

namespace TelmeRia.Slot.Slot.Slot288.StateMachine;

public class Slot288GameStateMachineBehaviour<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.ReplaceWilds;

    public Slot288GameStateMachineBehaviour(ResponseHolder<TResponse> responseHolder,
        IConditionProvider conditionProvider)
        : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
    }

    /// <summary>
    /// Lists the behaviours this one depends on; states such as BeginFreeSpins and Bonus are
    /// targets of the transitions added below.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.FreeSpins;
        yield return StateMachineBehavior.Bonus;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        // ExpandIcons is created here, while the other three states are only looked up with
        // OnState, so they have to exist already.
        builder
            .AddResponseState("ExpandIcons")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
        
        builder
            .OnState("Scatter")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
        
        builder
            .OnState("EndOfFreeSpins")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
        
        builder
            .OnState("BeginFreeSpins")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // Conditions are resolved by name once and captured by the transition factories below, so
        // every transition built from them shares the same instances.
        ICondition<TResponse, TResponse> replaceWildsCondition =
            _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("HasExpandedIcons");
        
        ICondition extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
        
        // Built from the free-spin and re-spin checks and passed, together with the extra-win
        // condition, to the ExtraWin transition.
        var regularSpinCondition = new IsRegularSpin<TResponse>(new IsFreeSpins<TResponse>(), new IsReSpins<TResponse>());

        var isFsBegin = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>("BeginFreeSpins");
        
        // Only a response that passes HasExpandedIcons takes this path from Stop into ExpandIcons.
        builder.From("Stop")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ExpandIcons",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, replaceWildsCondition));
        // ExpandIcons gets its own exits: end or begin of free spins, bonus, free spin, regular
        // spin, scatter, begin re-spins and extra win. Three of them are built with
        // TakingActionFromOther naming Stop, and Then() returns to adding further exits from
        // ExpandIcons.
        builder.From("ExpandIcons")
            .BuildTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins",
                t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
            .TakingActionFromOther<StopToEndFreeSpin<TResponse>>("Stop")
            .Then()
            .MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins",
                t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToBonus<TResponse>>("Bonus",
                t => new StopToBonus<TResponse>(t, ResponseHolder))
            .BuildTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin",
                t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
            .TakingActionFromOther<StopToFreeSpin<TResponse>>("Stop")
            .Then()
            .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin",
                t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
            .BuildTransitionTo<StopToScatter<TResponse>>("Scatter",
                t => new StopToScatter<TResponse>(t, ResponseHolder))
            .TakingActionFromOther<StopToScatter<TResponse>>("Stop")
            .Then()
            .MakeTransitionTo<StopToBeginRespins<TResponse>>("BeginRespins",
                t => new StopToBeginRespins<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, regularSpinCondition));

        // Scatter moves on to BeginFreeSpins only when the BeginFreeSpins condition holds for the
        // response.
        builder.From("Scatter")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isFsBegin));
    }
}
