/*
 * Adds this game's states and transitions to the base game state machine and requires the job
 * behavior. The scatter, bonus, bonus recovery, begin-free-spins, end-of-free-spins and added
 * post-spin states each send the response event on entry. After a stop, a condition fetched by
 * name routes the spin into the post-spin state. The post-spin state moves on to free spins
 * unconditionally and sends a spin event when it is left. Scatter always leads on to bonus. At
 * init, a refresh transition leads to bonus recovery, which goes either to free spin recovery or
 * through the BonusToBeginFreeSpin transition.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot383.Stm;

public class Slot383BonusGameStateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;


    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Base;

    public Slot383BonusGameStateMachineBehavior(IConditionProvider conditionProvider,
        ResponseHolder<TResponse> responseHolder) : base(
        responseHolder)
    {
        _conditionProvider = conditionProvider;
    }

    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Job;
    }


    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        builder.OnState(GameStates.Scatter).SubscribeOnEntered(() => SendResponseEvent(stm));

        // Leaving post-spin sends a new SpinEvent into the state machine.
        builder.AddResponseState(Slot383GameStateMachineStates.PostSpinState)
            .SubscribeOnEntered(() => SendResponseEvent(stm))
            .SubscribeOnExited(() => stm.SendEvent(new SpinEvent()));

        builder.OnState(GameStates.Bonus).SubscribeOnEntered(() => SendResponseEvent(stm));
        builder.OnState(GameStates.BonusRecovery).SubscribeOnEntered(() => SendResponseEvent(stm));
        builder.OnState(GameStates.BeginFreeSpins).SubscribeOnEntered(() => SendResponseEvent(stm));
        builder.OnState(GameStates.EndOfFreeSpins).SubscribeOnEntered(() => SendResponseEvent(stm));
    }


    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // The provider resolves this condition by its string name.
        var postSpinStateCondition =
            _conditionProvider.GetCondition<IResponseCondition<TResponse>>("IsPostSpinMonkeyStateCondition");

        // A ValueCondition built with true, used where a transition should fire as soon as its
        // source state is reached.
        var alwaysTrueCondition = new ValueCondition<TResponse, TResponse>(true);

        builder.From(GameStates.Stop)
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(Slot383GameStateMachineStates.PostSpinState,
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, postSpinStateCondition));

        builder
            .From(Slot383GameStateMachineStates.PostSpinState)
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(GameStates.FreeSpin,
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, alwaysTrueCondition));

        builder
            .From(GameStates.Scatter)
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(GameStates.Bonus,
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, alwaysTrueCondition));

        builder.From(GameStates.InitGame)
            .RefreshTransitionTo<InitToBonusRecovery<TResponse>>(GameStates.BonusRecovery);

        // Goes to FreeSpinRecovery only when the response has free spins and they are not at their
        // beginning. For example, Count 5 with IsBegin false takes this path, while Count 0 or
        // IsBegin true does not match it.
        builder.From(GameStates.BonusRecovery)
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>(GameStates.FreeSpinRecovery,
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                    new ResponseFuncCondition<TResponse>((p, c) =>
                        ResponseHolder.CurrentResponse.FreeSpins.Count > 0 &&
                        !ResponseHolder.CurrentResponse.FreeSpins.IsBegin)))
            .MakeTransitionTo<BonusToBeginFreeSpin<TResponse>>(GameStates.BeginFreeSpins,
                t => new BonusToBeginFreeSpin<TResponse>(t, ResponseHolder));
    }
}
