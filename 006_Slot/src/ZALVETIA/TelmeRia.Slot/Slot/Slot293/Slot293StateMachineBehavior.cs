/*
 * Extends the base slot state machine for this game with extra response states and the conditional
 * transitions between them. It declares dependencies on the scatter, respins and jackpot
 * behaviors. Each state named in ConfigureStates re-sends the held response as an event when
 * entered. ConfigureTransitions builds its condition objects once and shares them across several
 * transitions. The transitions add branches out of "Stop" into wild-line, extra-line,
 * new-respins-pack and jackpot states, and from those onward to free spins, scatter, extra win or
 * respins. The Scatter state's exits are replaced with a free-spins branch and a mini-game branch.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Slot.Slot.Slot275.Config;
using TelmeRia.Slot.Slot.Slot275.ExtraWinLine;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Slot.Slot.Slot293.Scatter;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot293;

public class Slot293StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse>
    where TResponse : SpinResponse
{
    /// <summary>
    /// Used only to look up the "IsExtraWin" condition by name when transitions are configured.
    /// </summary>
    private readonly IConditionProvider _conditionProvider;
    /// <summary>
    /// The jackpot, extra-line and wild-line conditions all read this icon config; the wild-line
    /// condition gets only its WildIconId.
    /// </summary>
    private readonly Slot275IconsConfig _config;

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Slot293;

    public Slot293StateMachineBehavior(IConditionProvider conditionProvider, Core.BaseGame.GameStateMachine.ResponseHolder<TResponse> responseHolder, Slot275IconsConfig config) : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
        _config = config;
    }

    /// <summary>
    /// Names the three behaviors this one is declared to depend on, in the order they are yielded.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Scatter;
        yield return StateMachineBehavior.Respins;
        yield return StateMachineBehavior.Jackpot;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
        // Each lambda reads ResponseHolder.CurrentResponse when the state is entered, not when it
        // is configured, so the event carries whatever response is held at that moment.
        builder.AddResponseState("Jackpot").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.AddResponseState("WildWinLine").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.AddResponseState("ExtraWinLine").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.AddResponseState("NewReSpinsPack").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.AddResponseState("ScatterMiniGame").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        // These six states are only looked up with OnState, not added here; they get the same
        // re-send handler as the five response states above.
        builder.OnState("BeginFreeSpins").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.OnState("EndOfFreeSpins").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.OnState("RespinsRecovery").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.OnState("EndOfRespins").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.OnState("BeginRespins").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        builder.OnState("Scatter").SubscribeOnEntered(() => stm.SendEvent(new Core.BaseGame.GameStateMachine.Events.ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
        // This condition is later passed to every StopToExtraWin transition, each time alongside a
        // different second condition.
        var extraWin = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
        var isReSpins = new IsReSpins<TResponse>();
        var freeSpinsCondition = new IsFreeSpins<TResponse>();
        // The regular-spin check is built from the same free-spins and respins instances that are
        // used elsewhere in this method.
        var regularSpinCondition = new IsRegularSpin<TResponse>(freeSpinsCondition, isReSpins);
        var scatterCondition = new IsScatter<TResponse>();
        var scatterMiniGameCondition = new Slot293ScatterMiniGameCondition<TResponse>();
        var scatterToFreeSpinsCondition = new Slot293ScatterToFreeSpinsCondition<TResponse>();
        var newPackCondition = new Slot293NewReSpinsPackCondition<TResponse>();
        var jackpotCondition = new Slot275JackpotCondition<TResponse>(_config);
        // Pairs the extra-win-line check with the inverted respins check, and leaves the leading
        // false flag as it stands.
        var extraLineCondition = new CompositeCondition<TResponse, TResponse>(false,
            new Slot275ExtraWinLineCondition<TResponse>(_config),
            isReSpins.GetInverted());
        var wildLineCondition = new Slot293WildWinLineCondition<TResponse>(_config.WildIconId);

        // Combines the inverted wild-line and inverted free-spins checks; it is used only on the
        // ExtraWinLine to ExtraWin transition.
        var extraWinCondition = new CompositeCondition<TResponse, TResponse>(
            false,
            wildLineCondition.GetInverted(),
            freeSpinsCondition.GetInverted());

        // The wild-line exit from Stop is registered in its own call, before the extra-line,
        // new-pack and jackpot exits below.
        builder
            .From("Stop")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("WildWinLine", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wildLineCondition));

        // After a wild line, play moves on through the standard stop transitions to free spins or
        // scatter.
        builder
            .From("WildWinLine")
            .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder));

        // The remaining conditional exits from Stop each go to a response state added in
        // ConfigureStates.
        builder
            .From("Stop")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ExtraWinLine", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, extraLineCondition))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("NewReSpinsPack", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, newPackCondition))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Jackpot", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, jackpotCondition));

        // ExtraWinLine reuses the Stop transition types, so it can end free spins, return to a
        // regular spin, continue free spins or go to scatter.
        builder
            .From("ExtraWinLine")
            .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToRegularSpin<TResponse>>("RegularSpin", t => new StopToRegularSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder));

        builder
            .From("ExtraWinLine")
            .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWin, extraWinCondition));

        // An extra line can chain into a wild line by reusing the same wildLineCondition instance
        // that gates the exit from Stop.
        builder
            .From("ExtraWinLine")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("WildWinLine", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wildLineCondition));

        // Jackpot has the widest set of exits. Besides ending respins or free spins, it can
        // re-enter NewReSpinsPack, WildWinLine or ExtraWinLine through the same condition
        // instances that gate those states from Stop.
        builder
            .From("Jackpot")
            .MakeTransitionTo<StopToEndRespins<TResponse>>("EndOfRespins", t => new StopToEndRespins<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t => new StopToEndFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t => new StopToFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t => new StopToScatter<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("NewReSpinsPack", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, newPackCondition))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("WildWinLine", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, wildLineCondition))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ExtraWinLine", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, extraLineCondition));

        // From WildWinLine the extra-win transition is gated by regularSpinCondition, whereas from
        // ExtraWinLine it uses extraWinCondition.
        builder
            .From("WildWinLine")
            .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWin, regularSpinCondition));

        // NewReSpinsPack has a single exit, which goes into Respins.
        builder
            .From("NewReSpinsPack")
            .MakeTransitionTo<StopToRespins<TResponse>>("Respins", t => new StopToRespins<TResponse>(t, ResponseHolder));

        // ExtraWin reaches Scatter through the StopToExtraWin type, with scatterCondition as its
        // gate.
        builder
            .From("ExtraWin")
            .MakeTransitionTo<StopToExtraWin<TResponse>>("Scatter", t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWin, scatterCondition));

        // Drops the ScatterToEndFreespin exit, so Scatter no longer goes to EndOfFreeSpins through
        // that transition. The two exits added next take its place.
        builder
            .From("Scatter")
            .RemoveTransitionTo<ScatterToEndFreespin<TResponse>>("EndOfFreeSpins");

        builder
            .From("Scatter")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, scatterToFreeSpinsCondition));

        builder
            .From("Scatter")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("ScatterMiniGame", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, scatterMiniGameCondition));

        // The mini-game ends in either BeginFreeSpins or BeginRespins, each through its own
        // transition type.
        builder
            .From("ScatterMiniGame")
            .MakeTransitionTo<StopToBeginFreeSpin<TResponse>>("BeginFreeSpins", t => new StopToBeginFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<ScatterGameToBeginRespins<TResponse>>("BeginRespins", t => new ScatterGameToBeginRespins<TResponse>(t, ResponseHolder));
    }
}
