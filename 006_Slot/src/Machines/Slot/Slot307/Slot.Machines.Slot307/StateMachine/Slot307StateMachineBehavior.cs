/*
 * Adds the Slot307 mini game to the game state machine on top of the provider and 306 behaviors.
 * It adds MiniGame and BeginSuperFreeSpins as response states, and entering either one sends a
 * response event. MiniGame can be reached from Stop, InitGame and ExtraWin when the spin response
 * meets a mini game condition. From there, MiniGame leads to BeginSuperFreeSpins, which continues
 * into FreeSpin.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Fsm;
using System.Collections.Generic;
using Conditions = TelmeRia.Slot.Slot.Slot307.Slot307ConditionConstants;

namespace TelmeRia.Slot.Slot.Slot307.StateMachine
{
  public class Slot307StateMachineBehavior<TResponse> : StateMachineBehaviorBase<TResponse> where TResponse : SpinResponse
  {
    private readonly IConditionProvider _conditionProvider;
    public override StateMachineBehavior BehaviorType => StateMachineBehavior.StateMachine307;

    public Slot307StateMachineBehavior(IConditionProvider conditionProvider, ResponseHolder<TResponse> responseHolder) : base(responseHolder)
    {
      _conditionProvider = conditionProvider;
    }

    /// <summary>
    /// Declares the behaviors this one depends on. Stop, InitGame, ExtraWin, Scatter and FreeSpin
    /// are used below but not added here.
    /// </summary>
    protected override IEnumerable<StateMachineBehavior> GetRequiredBehavior()
    {
      yield return StateMachineBehavior.StateMachineProvider;
      yield return StateMachineBehavior.StateMachine306;
    }

    protected override void ConfigureStates(IStateMachineBehaviorBuilder builder, ExclusiveState stm)
    {
      builder.AddResponseState("MiniGame").SubscribeOnEntered(() => SendResponseEvent(stm));
      builder.AddResponseState("BeginSuperFreeSpins").SubscribeOnEntered(() => SendResponseEvent(stm));
    }

    protected override void ConfigureTransitions(IStateMachineBehaviorBuilder builder)
    {
      // Conditions are fetched by the nameof of the constants, so the constant names must match
      // the registered condition names.
      var isMiniGameCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>(nameof(Conditions.IsMiniGame));
      var isMiniGameWithoutBigWinCondition = _conditionProvider.GetCondition<ICondition<TResponse, TResponse>>(nameof(Conditions.IsMiniGameWithoutBigWin));
      // From Stop, the mini game needs the without-big-win condition. The same chain also adds the
      // StopToScatter action toward Scatter.
      builder.From("Stop")
        .BuildTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGame", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isMiniGameWithoutBigWinCondition))
        .TakeActionToState<StopToScatter<TResponse>>("Scatter");

      // From InitGame and ExtraWin, the plain IsMiniGame condition is used.
      builder.From("InitGame").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGame", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isMiniGameCondition));
      builder.From("ExtraWin").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("MiniGame", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, isMiniGameCondition));
      // ValueCondition(true) always holds, so this transition passes whenever it is evaluated.
      builder.From("MiniGame").MakeTransitionTo<ConditionalResponseTransition<TResponse>>("BeginSuperFreeSpins", t => new ConditionalResponseTransition<TResponse>(t, ResponseHolder, new ValueCondition<TResponse, TResponse>(true)));
      // BeginFreeSpinToFreeSpin handles entry into the shared FreeSpin state.
      builder.From("BeginSuperFreeSpins").MakeTransitionTo<BeginFreeSpinToFreeSpin<TResponse>>("FreeSpin", t => new BeginFreeSpinToFreeSpin<TResponse>(t, ResponseHolder));
    }
  }
}
