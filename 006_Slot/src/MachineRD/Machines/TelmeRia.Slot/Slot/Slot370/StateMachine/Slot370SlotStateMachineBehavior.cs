/*
 * Adds the Slot370 wheel bonus to the game state machine on top of the Slot and Feature
 * behaviours. Stop, ImmediatelyStop, InitGame on restore, and FreeSpinRecovery all lead into a
 * Wheel response state, each under a condition fetched by name. From Wheel, play continues to
 * Scatter, regular spin, free spin, end of free spins, free-spin recovery or idle. These routes
 * reuse the actions and transition classes of the usual stop and init paths. Entering Wheel,
 * Scatter or BeginFreeSpins sends a response event.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.StateMachine;

public class Slot370SlotStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    private readonly ResponseHolder<TResponse> _responseHolder;
    private readonly IConditionProvider _conditionProvider;

    /// <summary>
    /// Identifies this behaviour as the Slot370 one to the state machine framework.
    /// </summary>
    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot370Slot;

    public Slot370SlotStateMachineBehavior(
        ResponseHolder<TResponse> responseHolder,
        IConditionProvider conditionProvider)
        : base(responseHolder)
    {
        _responseHolder = responseHolder;
        _conditionProvider = conditionProvider;
    }

    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        // Yields the behaviours this one depends on, Slot first and then Feature.
        yield return StateMachineBehavior.Slot;
        yield return StateMachineBehavior.Feature;
    }

    protected override void ConfigureStates(
        IStateMachineBehaviorBuilder builder,
        ExclusiveState stm)
    {
        // Wheel is added as a response state here, and Scatter and BeginFreeSpins get the same
        // entry handler. Entering any of the three sends a response event on the exclusive state.
        builder.AddResponseState("Wheel")
            .SubscribeOnEntered(() => SendResponseEvent(stm));

        builder.OnState("Scatter")
            .SubscribeOnEntered(() => SendResponseEvent(stm));

        builder.OnState("BeginFreeSpins")
            .SubscribeOnEntered(() => SendResponseEvent(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // Both wheel conditions are wrapped so they are checked against a SpinResponse; the three
        // conditions below are used unwrapped in plain ConditionalTransition objects.
        var wheelGameResponseCondition = _conditionProvider
                    .GetCondition<ICondition>("IS_WHEEL_GAME")
                    .WrapForResponse<SpinResponse>();

        var wheelGameRestoreResponseCondition = _conditionProvider
            .GetCondition<ICondition>("IS_WHEEL_GAME_RESTORE")
            .WrapForResponse<SpinResponse>();

        var isSpecialWheelRecovery = _conditionProvider.GetCondition<ICondition>("IS_FREE_SPIN_END_WHEEL_GAME");
        var isScatter = _conditionProvider.GetCondition<ICondition>("IsScatter");
        var isFreeSpinEnd = _conditionProvider.GetCondition<ICondition>("IS_FREE_SPIN_END");

        // Stop and ImmediatelyStop use the same wheel condition, so either way of stopping the
        // reels can lead into the wheel.
        builder
            .From("Stop")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                "Wheel",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wheelGameResponseCondition));

        builder
            .From("ImmediatelyStop")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                "Wheel",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wheelGameResponseCondition));

        // On game start, the restore variant of the wheel condition decides whether an interrupted
        // wheel is resumed.
        builder
            .From("InitGame")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                "Wheel",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wheelGameRestoreResponseCondition));

        // Leaving the wheel reuses the init-game transition classes, so it goes to free-spin
        // recovery or idle by the same rules used after InitGame.
        builder
            .From("Wheel")
            .MakeTransitionTo<InitToFreeSpinRecovery<TResponse>>(
                "FreeSpinRecovery",
                t => new InitToFreeSpinRecovery<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<InitToIdle<TResponse>>(
                "Idle",
                t => new InitToIdle<TResponse>(t, ResponseHolder));

        // This transition is guarded by the special-wheel recovery condition and takes its actions
        // from the existing InitGame to FreeSpinRecovery transition.
        builder
            .From("InitGame")
            .BuildTransitionTo<ConditionalTransition>(
                "FreeSpinRecovery",
                _ => new ConditionalTransition(_, isSpecialWheelRecovery))
            .TakeActionFromTransition<InitToFreeSpinRecovery<TResponse>>(
                "InitGame",
                "FreeSpinRecovery");

        // The same condition, now wrapped for the response, sends FreeSpinRecovery on to Wheel,
        // giving the restore path InitGame, FreeSpinRecovery, Wheel.
        builder
            .From("FreeSpinRecovery")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(
                "Wheel",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isSpecialWheelRecovery.WrapForResponse<SpinResponse>()));

        // Reuses the actions of the Stop to Scatter transition, so a scatter found after the wheel
        // is handled as if it came straight from Stop.
        builder
            .From("Wheel")
            .BuildTransitionTo<ConditionalTransition>(
                "Scatter",
                _ => new ConditionalTransition(
                    _,
                    isScatter))
            .TakeActionFromTransition<StopToScatter<TResponse>>(
                "Stop",
                "Scatter");

        // These exits copy the usual post-stop routing onto Wheel: regular spin, free spin, or end
        // of free spins when the free-spin-end condition holds.
        builder
            .From("Wheel")
            .MakeTransitionTo<StopToRegularSpin<TResponse>>(
                "RegularSpin",
                t => new StopToRegularSpin<TResponse>(t, _responseHolder))
            .MakeTransitionTo<StopToFreeSpin<TResponse>>(
                "FreeSpin",
                t => new StopToFreeSpin<TResponse>(t, _responseHolder))
            .MakeTransitionTo<ConditionalTransition>(
                "EndOfFreeSpins",
                t => new ConditionalTransition(
                    t,
                    isFreeSpinEnd));
    }
}
