/*
 * Connects a reel game's spin state machine to the animation plans that play on each transition.
 * CreateGame first takes the Slot57 action-plan builder and the generic SpinResponse state machine
 * from the environment, and only then calls the base creation. Each Create*Animation method gives
 * a transition a lambda that builds its plan from the SpinResponse of that step, using either the
 * regular-spin or the free-spin config and sound model. DoSpin passes the spin on to the state
 * machine, and DoSkip ends any transition animations in the respin and free-spin paths that are
 * still running.
 */
using TelmeRia.Shared.Slot.SlotCommon.Slot57.Workers;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.Slot57.Transitions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Events;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57
{
    /// <summary>
    /// Both fields below stay null until CreateGame has run, so DoSpin, DoSkip and the animation
    /// set-up must come after StartGame or CreateGame.
    /// </summary>
    public class FreeFallReelsGame : BaseReelsGame
    {
        private IGameStateMachine<SpinResponse> _gameStateMachine;
        private Slot57FreeFallActionPlanBuilder _actionPlanBuilder;
        private readonly IGameConfig _gameConfig;

        public FreeFallReelsGame(IGameConfig gameConfig) : base(gameConfig)
        {
            _gameConfig = gameConfig;
        }

        protected override void CreateGame(GameEnvironment environment)
        {
            // Both values are fetched before the base call, so any override reached from the base
            // creation finds them already set.
            _actionPlanBuilder = environment.GetActionPlanBuilder<Slot57FreeFallActionPlanBuilder>();
            _gameStateMachine = environment.GetGameStateMachine<GenericGameStateMachineAdapter<SpinResponse>>()
                .GenericStateMachine;

            base.CreateGame(environment);
        }

        /// <summary>
        /// The start response is ignored, and starting the game only runs creation against the
        /// given environment.
        /// </summary>
        public override void StartGame(GameEnvironment environment, StartGameResponse startGameResp)
        {
            CreateGame(environment);
        }

        /// <summary>
        /// Auto spin adds nothing here, because its override is empty; the other three methods
        /// attach the plans.
        /// </summary>
        protected override void CreateGameLogic()
        {
            CreateRegularSpinAnimation();
            CreateAutoSpinAnimation();
            CreateFreeSpinAnimation();
            CreateReSpinAnimation();
        }

        protected override void CreateReSpinAnimation()
        {
            // Entering Respin from FreeSpin or from Stop plays the free-spin win-line animation,
            // yet it is paired with the regular-spin sound model rather than the free-spin one.
            _gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").SetLazyAnimation(response =>
                _actionPlanBuilder.BuildFreeSpinsLineAnimation(response.WinLines, response.ViewReels, _gameConfig.FreeSpinConfig, GameEnvironment.RegularSpinSoundModel));

            _gameStateMachine.GetTransition<StopToReSpin<SpinResponse>>("Stop", "Respin").SetLazyAnimation(response =>
                _actionPlanBuilder.BuildFreeSpinsLineAnimation(response.WinLines, response.ViewReels,
                    _gameConfig.FreeSpinConfig, GameEnvironment.RegularSpinSoundModel));
        }

        /// <summary>
        /// Auto spin gets no transition animations of its own in this game.
        /// </summary>
        protected override void CreateAutoSpinAnimation()
        {
            
        }

        protected override void CreateRegularSpinAnimation()
        {
            // No response exists yet when leaving Idle, so the start plan depends only on config,
            // the sound model and anticipation settings, which are read each time the lambda runs.
            _gameStateMachine.GetIdleToMakeRequest<SpinResponse>().SetLazyAnimation(() =>
            {
                return _actionPlanBuilder.BuildStartSpinPlan(_gameConfig.RegularSpinConfig,
                    GameEnvironment.RegularSpinSoundModel, _gameConfig.AnticipationConfig);
            });

            // Once the response arrives, its view reels decide whether reel stops get anticipation
            // behaviour before the regular spin settles.
            _gameStateMachine.GetMakeRequestToStopRegularSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.CheckAnticipationsBehavior(response.ViewReels, _gameConfig.AnticipationConfig,
                    _gameConfig.RegularSpinConfig, GameEnvironment.RegularSpinSoundModel);
            });

            _gameStateMachine.GetRegularSpinToIdle<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildRegularLineAnimation(response.WinLines, response.ViewReels,
                    _gameConfig.RegularSpinConfig, GameEnvironment.RegularSpinSoundModel);
            });

            // A regular spin that leads into a respin shows the same win-line animation as one
            // that returns to Idle.
            _gameStateMachine.GetTransition<RegularSpinToRespin<SpinResponse>>("RegularSpin", "Respin").SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildRegularLineAnimation(response.WinLines, response.ViewReels, _gameConfig.RegularSpinConfig, GameEnvironment.RegularSpinSoundModel);
            });
        }

        protected override void CreateFreeSpinAnimation()
        {
            _gameStateMachine.GetFreeSpinToMakeRequest<SpinResponse>().SetLazyAnimation(() =>
            {
                return _actionPlanBuilder.BuildStartSpinPlan(_gameConfig.FreeSpinConfig,
                    GameEnvironment.FreeSpinSoundModel, _gameConfig.AnticipationConfig);
            });

            // The free-spin, scatter and begin-free-spin stops all run the same anticipation check
            // with the free-spin config and sound model.
            _gameStateMachine.GetMakeRequestToStopFreeSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.CheckAnticipationsBehavior(response.ViewReels, _gameConfig.AnticipationConfig,
                    _gameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel);
            });

            _gameStateMachine.GetMakeRequestToStopScatter<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.CheckAnticipationsBehavior(response.ViewReels, _gameConfig.AnticipationConfig,
                    _gameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel);
            });

            // Stop to Scatter, Stop to BeginFreeSpin and Bonus to BeginFreeSpin all show the
            // scatter line animation, built with the free-spin config but the regular-spin sound
            // model.
            _gameStateMachine.GetStopToScatter<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildScatterLineAnimation(response.WinLines, response.ViewReels,
                    _gameConfig.FreeSpinConfig, _gameConfig.AnticipationConfig, GameEnvironment.RegularSpinSoundModel);
            });

            _gameStateMachine.GetStopToFreeSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildFreeSpinsLineAnimation(response.WinLines, response.ViewReels, _gameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel);
            });

            _gameStateMachine.GetStopToEndFreeSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildFreeSpinsLineAnimation(response.WinLines, response.ViewReels,
                    _gameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel);
            });

            // Entering the end-of-free-spins state wipes every drawn win line, so lines from the
            // last free spin do not stay on screen.
            _gameStateMachine.GetEndOfFreeSpins<SpinResponse>().StateEnterAction = new FuncIntervalAction(() =>
             {
                 GameEnvironment.LineRenderObject.DrawableLines.Clear();
             }, true);

            _gameStateMachine.GetStopToBeginFreeSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildScatterLineAnimation(response.WinLines, response.ViewReels,
                    _gameConfig.FreeSpinConfig, _gameConfig.AnticipationConfig, GameEnvironment.RegularSpinSoundModel);
            });

            _gameStateMachine.GetMakeRequestToStopBeginFreeSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.CheckAnticipationsBehavior(response.ViewReels, _gameConfig.AnticipationConfig,
                    _gameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel);
            });

            _gameStateMachine.GetBonusToBeginFreeSpin<SpinResponse>().SetLazyAnimation(response =>
            {
                return _actionPlanBuilder.BuildScatterLineAnimation(response.WinLines, response.ViewReels,
                    _gameConfig.FreeSpinConfig, _gameConfig.AnticipationConfig, GameEnvironment.RegularSpinSoundModel);
            });

            // Entering free-spin recovery resumes the state machine through the handler below.
            _gameStateMachine.GetFreeSpinRecovery<SpinResponse>().ParamedEntered += ResetStateMachine;
        }

        /// <summary>
        /// Both responses are ignored, and the handler only calls Resume.
        /// </summary>
        private void ResetStateMachine(SpinResponse current, SpinResponse previous)
        {
            _gameStateMachine.Resume();
        }

        /// <summary>
        /// For each listed transition, an action that exists and is not done is ended at once. A
        /// null action means the transition has not built its animation yet, and that transition is
        /// left alone.
        /// </summary>
        public void DoSkip()
        {
            if (_gameStateMachine.GetTransition<RegularSpinToRespin<SpinResponse>>("RegularSpin", "Respin").TransitionAction != null && 
                !_gameStateMachine.GetTransition<RegularSpinToRespin<SpinResponse>>("RegularSpin", "Respin").TransitionAction.IsDone)
            {
                _gameStateMachine.GetTransition<RegularSpinToRespin<SpinResponse>>("RegularSpin", "Respin").TransitionAction.End();
            }
            if (_gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").TransitionAction != null &&
                !_gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").TransitionAction.IsDone)
            {
                _gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").TransitionAction.End();
            }
            if (_gameStateMachine.GetStopToFreeSpin<SpinResponse>().TransitionAction != null &&
                !_gameStateMachine.GetStopToFreeSpin<SpinResponse>().TransitionAction.IsDone)
            {
                _gameStateMachine.GetStopToFreeSpin<SpinResponse>().TransitionAction.End();
            }
            if (_gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").TransitionAction != null &&
                !_gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").TransitionAction.IsDone)
            {
                _gameStateMachine.GetTransition<FreeSpinToRespin<SpinResponse>>("FreeSpin", "Respin").TransitionAction.End();
            }
            if (_gameStateMachine.GetTransition<StopToReSpin<SpinResponse>>("Stop", "Respin").TransitionAction != null &&
                !_gameStateMachine.GetTransition<StopToReSpin<SpinResponse>>("Stop", "Respin").TransitionAction.IsDone)
            {
                _gameStateMachine.GetTransition<StopToReSpin<SpinResponse>>("Stop", "Respin").TransitionAction.End();
            }
        }

        /// <summary>
        /// All spin control goes through the state machine, which picks the transition from its
        /// current state.
        /// </summary>
        public override void DoSpin()
        {
            _gameStateMachine.DoSpin();
        }

        /// <summary>
        /// Stopping is not handled by this game, so a stop request does nothing.
        /// </summary>
        public override void DoStop()
        {
            
        }
    }
}
