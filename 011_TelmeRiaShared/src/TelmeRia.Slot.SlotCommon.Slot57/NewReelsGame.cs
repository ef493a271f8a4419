/*
 * Wires a reel game's state machine to action plans: each spin, stop and win transition gets a
 * lazily built animation from the action plan builder, fed by the game config and a sound model.
 * CreateGame first pulls the state machine and the builder from the environment, because the
 * transition setup and DoStop dereference both fields. DoSpin hands off to the state machine, and
 * DoStop ends every listed transition animation that is still running. A local captured by two
 * lambdas links entering MakeRequest to the ImmediatelyStopToStop animation.
 */
namespace TelmeRia.Slot.SlotCommon.Slot57
{
  using TelmeRia.Core;
  using TelmeRia.Core.BaseGame;
  using static TelmeRia.Core.BaseGame.ActionPlans;
  using TelmeRia.Core.BaseGame.Config;
  using TelmeRia.Core.BaseGame.GameStateMachine;
  using TelmeRia.Core.ReelNetAPI;
  using Monosyne.Actions;
  using Monosyne.Actions.Interval;

  public class NewReelsGame : BaseReelsGame
  {
    protected IGameStateMachine<SpinResponse> _gameStateMachine;

    protected BaseActionPlanBuilder _actionPlanBuilder;

    protected readonly IGameConfig _gameConfig;

    public NewReelsGame(IGameConfig gameConfig) : base(gameConfig)
    {
      _gameConfig = gameConfig;
    }

    protected override void CreateGame(GameEnvironment environment)
    {
      // Runs before base.CreateGame so both fields are assigned before any CreateGameLogic call,
      // which dereferences them.
      this.GetEnvironment(environment);
      base.CreateGame(environment);
    }

    private void GetEnvironment(GameEnvironment environment) {
      _gameStateMachine = environment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();

      _actionPlanBuilder = environment.GetActionPlanBuilder<BaseActionPlanBuilder>();
    }

    /// <summary>
    /// The start response is not used; starting only builds the game from the environment.
    /// </summary>
    public override void StartGame(GameEnvironment environment, StartGameResponse startGameResp) {
      CreateGame(environment);
    }

    protected override void CreateGameLogic() {
      CreateRegularSpinAnimation();
      CreateAutoSpinAnimation();
      CreateFreeSpinAnimation();
    }

    protected override void CreateAutoSpinAnimation() {
    }

    protected override void CreateRegularSpinAnimation() {

      // These lambdas run when the transition fires, not now. Those taking r read its ViewReels
      // and WinLines at that point.
      _gameStateMachine.IdleToMakeRequest
        .SetLazyAnimation(() => _actionPlanBuilder.BuildStartSpinPlan(this._gameConfig.RegularSpinConfig,
                                                                      this.GameEnvironment.RegularSpinSoundModel, this._gameConfig.AnticipationConfig));

      // Regular and bonus stop transitions both use CheckAnticipationsBehavior with the regular
      // spin config.
      _gameStateMachine.MakeRequestToStopRegularSpin
        .SetLazyAnimation(r => _actionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels,
          this._gameConfig.AnticipationConfig, this._gameConfig.RegularSpinConfig,
          this.GameEnvironment.RegularSpinSoundModel));

      _gameStateMachine.RegularSpinToIdle.SetLazyAnimation(r => _actionPlanBuilder.BuildRegularLineAnimation(r.WinLines,
        r.ViewReels, this._gameConfig.RegularSpinConfig, this.GameEnvironment.RegularSpinSoundModel));

      _gameStateMachine.MakeRequestToStopBonus.SetLazyAnimation(r => _actionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels,
        this._gameConfig.AnticipationConfig,
        this._gameConfig.RegularSpinConfig, this.GameEnvironment.RegularSpinSoundModel));

      _gameStateMachine.StopToBonus.SetLazyAnimation(r => _actionPlanBuilder.BuildBonusLineAnimation(r.WinLines, 
        r.ViewReels, this._gameConfig.RegularSpinConfig, this._gameConfig.AnticipationConfig, 
        this.GameEnvironment.RegularSpinSoundModel));

      // Shared by the two lambdas below. It is reassigned on each entry to MakeRequest, so every
      // spin gets a fresh wait, and it is read when ImmediatelyStopToStop builds its animation. It
      // stays null until MakeRequest has been entered once.
      AbstractIntervalAction waitForStopAction = null;

      _gameStateMachine.MakeRequest.StateEnterAction = new FuncIntervalAction(() => {
        // Create a wait for stop animation when the spin has been started.
        waitForStopAction = Spin.WaitForSlotStop(this.GameEnvironment.ReelEngine);
      }, true);

      _gameStateMachine.ImmediatelyStopToStop
        .SetLazyAnimation(() => waitForStopAction);
    }

    protected override void CreateFreeSpinAnimation() {
      // Free spin transitions mirror the regular ones but pass FreeSpinConfig.
      _gameStateMachine.FreeSpinToMakeRequest.SetLazyAnimation(() => _actionPlanBuilder.BuildStartSpinPlan(
        this._gameConfig.FreeSpinConfig, base.GameEnvironment.FreeSpinSoundModel, this._gameConfig.AnticipationConfig));

      _gameStateMachine.MakeRequestToStopFreeSpin
        .SetLazyAnimation(r => _actionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, this._gameConfig.AnticipationConfig, this._gameConfig.FreeSpinConfig, this.GameEnvironment.FreeSpinSoundModel));

      _gameStateMachine.MakeRequestToStopScatter.SetLazyAnimation(r => _actionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, this._gameConfig.AnticipationConfig, 
        this._gameConfig.FreeSpinConfig, this.GameEnvironment.FreeSpinSoundModel));

      _gameStateMachine.StopToScatter.SetLazyAnimation(r => _actionPlanBuilder.BuildScatterLineAnimation(r.WinLines, r.ViewReels, this._gameConfig.FreeSpinConfig,
        this._gameConfig.AnticipationConfig, 
        this.GameEnvironment.RegularSpinSoundModel));

      _gameStateMachine.StopToFreeSpin.SetLazyAnimation(r => _actionPlanBuilder.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, 
        this._gameConfig.FreeSpinConfig, this.GameEnvironment.FreeSpinSoundModel));

      _gameStateMachine.StopToEndFreeSpin.SetLazyAnimation(
        r => _actionPlanBuilder.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, this._gameConfig.FreeSpinConfig,
          this.GameEnvironment.FreeSpinSoundModel));

      // Clears every drawable win line on entering EndOfFreeSpins, so none from the free spin
      // round stay drawn.
      _gameStateMachine.EndOfFreeSpins.StateEnterAction = new FuncIntervalAction(() => {
        this.GameEnvironment.LineRenderObject.DrawableLines.Clear();
      }, true);

      _gameStateMachine.StopToBeginFreeSpin.SetLazyAnimation(r => _actionPlanBuilder.BuildScatterLineAnimation(r.WinLines, r.ViewReels, this._gameConfig.FreeSpinConfig,
        this._gameConfig.AnticipationConfig, 
        this.GameEnvironment.RegularSpinSoundModel));

      _gameStateMachine.MakeRequestToStopBeginFreeSpin.SetLazyAnimation(r => _actionPlanBuilder.CheckAnticipationsBehavior(r.ViewReels, this._gameConfig.AnticipationConfig, 
        this._gameConfig.FreeSpinConfig, this.GameEnvironment.FreeSpinSoundModel));

      _gameStateMachine.BonusToBeginFreeSpin.SetLazyAnimation(r => _actionPlanBuilder.BuildScatterLineAnimation(r.WinLines, r.ViewReels, this._gameConfig.FreeSpinConfig,
        this._gameConfig.AnticipationConfig, 
        this.GameEnvironment.RegularSpinSoundModel));

      // Entering FreeSpinRecovery resumes the machine; both responses given to the handler are
      // ignored.
      _gameStateMachine.FreeSpinRecovery.ParamedEntered += ResetStateMachine;
    }

    private void ResetStateMachine(SpinResponse current, SpinResponse previous)
    {
      _gameStateMachine.Resume();
    }

    public override void DoSpin() {
      _gameStateMachine.DoSpin();
    }

    public override void DoStop() {
      // Each check ends a transition animation only while it is still running, which skips it to
      // its end. Animations already done are left alone.
      if (_gameStateMachine.MakeRequestToStopRegularSpin != null && !_gameStateMachine.MakeRequestToStopRegularSpin.TransitionAction.IsDone) {
        _gameStateMachine.MakeRequestToStopRegularSpin.TransitionAction.End();
      }

      if (_gameStateMachine.MakeRequestToStopFreeSpin != null && !_gameStateMachine.MakeRequestToStopFreeSpin.TransitionAction.IsDone) {
        _gameStateMachine.MakeRequestToStopFreeSpin.TransitionAction.End();
      }

      if (_gameStateMachine.MakeRequestToStopScatter != null && !_gameStateMachine.MakeRequestToStopScatter.TransitionAction.IsDone) {
        _gameStateMachine.MakeRequestToStopScatter.TransitionAction.End();
      }

      if (_gameStateMachine.RegularSpinToIdle != null && !_gameStateMachine.RegularSpinToIdle.TransitionAction.IsDone) {
        _gameStateMachine.RegularSpinToIdle.TransitionAction.End();
      }

      if (_gameStateMachine.StopToEndFreeSpin != null && !_gameStateMachine.StopToEndFreeSpin.TransitionAction.IsDone) {
        _gameStateMachine.StopToEndFreeSpin.TransitionAction.End();
      }

      if (_gameStateMachine.StopToFreeSpin.TransitionAction != null && !_gameStateMachine.StopToFreeSpin.TransitionAction.IsDone) {
        _gameStateMachine.StopToFreeSpin.TransitionAction.End();
      }
    }

  }
}
