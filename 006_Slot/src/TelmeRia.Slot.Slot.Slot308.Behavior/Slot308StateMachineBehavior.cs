/*
 * Custom state-machine behavior layered on the Default and RegularWin behaviors. On entering
 * Frames, WinLines, BeginFreeSpins, EndOfFreeSpins or Scatter, it sends the current response as a
 * ResponseEvent, so the response-based transitions out of that state are evaluated against it.
 * ConfigureTransitions routes Stop to WinLines or Frames, and WinLines to ExtraWin or Frames.
 * Frames goes on to FreeSpin, Scatter or EndOfFreeSpins, and ExtraWin to Scatter or Frames.
 * Scatter loses its EndOfFreeSpins transition and gains BeginFreeSpins.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using JetBrains.Annotations;
using Monosyne.Fsm;
using ExclusiveState = Monosyne.Fsm.ExclusiveState;

namespace TelmeRia.Slot.Slot.Slot308.Behavior;

public class Slot308StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
{
    private readonly IConditionProvider _conditionProvider;

    public override StateMachineBehavior BehaviorType => StateMachineBehavior.Custom1;

    public Slot308StateMachineBehavior(IConditionProvider conditionProvider,
        ResponseHolder<TResponse> responseHolder) : base(responseHolder)
    {
        _conditionProvider = conditionProvider;
    }

    /// <summary>
    /// These behaviors provide the states this behavior edits, such as Stop and Scatter.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
        yield return StateMachineBehavior.Default;
        yield return StateMachineBehavior.RegularWin;
    }

    protected override void ConfigureStates([NotNull] IStateMachineBehaviorBuilder builder,
        [NotNull] ExclusiveState stm)
    {
        // Frames and WinLines are added here as response states. The other three are existing
        // states reached through OnState. The handler reads CurrentResponse at entry time, not
        // when it is subscribed.
        builder.AddResponseState("Frames").SubscribeOnEntered(
            () => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));

        builder.AddResponseState("WinLines").SubscribeOnEntered(
            () => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));

        builder.OnState("BeginFreeSpins").SubscribeOnEntered(
            () => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));

        builder.OnState("EndOfFreeSpins").SubscribeOnEntered(
            () => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
        
        builder.OnState("Scatter").SubscribeOnEntered(
            () => stm.SendEvent(new ResponseEvent<TResponse>(ResponseHolder.CurrentResponse)));
    }

    protected override void ConfigureTransitions([NotNull] IStateMachineBehaviorBuilder builder)
    {
        var winLinesCondition = new Slot308WinLinesCondition<TResponse>();

        // Looked up by name from the condition provider. It is wrapped for SpinResponse and
        // inverted where it is nested inside framesWithoutExtraWin.
        var extraWinCondition = _conditionProvider.GetCondition<ICondition>("IsExtraWin");
        var scatterCondition = new IsScatter<TResponse>();
        
        var framesCondition = new Slot308FramesCondition<TResponse>();
        
        // Combines the frames condition with a nested composite of "not extra win" and
        // IsFreeSpinsEnd. The same instance guards both Stop→Frames (inside framesWithoutWinLines)
        // and WinLines→Frames.
        var framesWithoutExtraWin = new CompositeCondition<TResponse, TResponse>(
            false, framesCondition, new CompositeCondition<TResponse, TResponse>(
                true,
                extraWinCondition.WrapForResponse<SpinResponse>().GetInverted(),
                new IsFreeSpinsEnd<TResponse>())
        );

        // Adds the inverted win-lines condition, so Stop→Frames requires that the Stop→WinLines
        // test fail.
        var framesWithoutWinLines = new CompositeCondition<TResponse, TResponse>(
            false,
            winLinesCondition.GetInverted(),
            framesWithoutExtraWin
        );

        // Used only from ExtraWin, to reach Frames on a response that passes both the frames and
        // scatter conditions.
        var framesOnScatter = new CompositeCondition<TResponse, TResponse>(
            false,
            framesCondition,
            scatterCondition
        );

        var scatterToFreeSpinsCondition = new Slot308ScatterToFreeSpinsCondition<TResponse>();

        // Because Slot308WinLinesCondition also needs TotalFreeSpins above zero, win lines outside
        // free spins do not lead from Stop to WinLines.
        builder.From("Stop")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("WinLines",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, winLinesCondition))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Frames",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, framesWithoutWinLines));

        builder.From("WinLines")
            .MakeTransitionTo<StopToExtraWin<TResponse>>("ExtraWin",
                t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, framesCondition))
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("Frames",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, framesWithoutExtraWin));
        
        
        // These three transitions get no extra Slot308 condition. Each relies on its own
        // transition class and the response holder.
        builder.From("Frames")
            .MakeTransitionTo<StopToFreeSpin<TResponse>>("FreeSpin", t =>
                new StopToFreeSpin<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToScatter<TResponse>>("Scatter", t =>
                new StopToScatter<TResponse>(t, ResponseHolder))
            .MakeTransitionTo<StopToEndFreeSpin<TResponse>>("EndOfFreeSpins", t =>
                new StopToEndFreeSpin<TResponse>(t, ResponseHolder));

        // Both transitions from ExtraWin use the same extra-win condition and differ only in their
        // second condition.
        builder.From("ExtraWin")
            .MakeTransitionTo<StopToExtraWin<TResponse>>("Scatter",
                t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, scatterCondition))
            .MakeTransitionTo<StopToExtraWin<TResponse>>("Frames",
                t => new StopToExtraWin<TResponse>(t, ResponseHolder, extraWinCondition, framesOnScatter));

        // The inherited Scatter→EndOfFreeSpins transition is removed first. Scatter then leaves
        // for BeginFreeSpins only when scatterToFreeSpinsCondition holds.
        builder.From("Scatter")
            .RemoveTransitionTo<ScatterToEndFreespin<TResponse>>("EndOfFreeSpins");

        builder.From("Scatter")
            .MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginFreeSpins",
                t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder,
                    scatterToFreeSpinsCondition));
    }
}
