using System;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>A reel game: started on the start game response with its environment, then spun and stopped.</summary>
    public abstract class AbstractReelsGame : IDisposable
    {
        public GameEnvironment GameEnvironment { get; protected set; }

        public abstract void StartGame(GameEnvironment environment, StartGameResponse startGameResp);

        public virtual void DoSpin()
        {
            switch (GameEnvironment?.GameStateMachine)
            {
                case GenericStateMachine.IGameStateMachine stateMachine:
                    stateMachine.DoSpin();
                    break;
                case GameStateMachine.IGameStateMachine<SpinResponse> stateMachine:
                    stateMachine.DoSpin();
                    break;
            }
        }

        public virtual void DoStop()
        {
            switch (GameEnvironment?.GameStateMachine)
            {
                case GenericStateMachine.IGameStateMachine stateMachine:
                    stateMachine.DoStop();
                    break;
                case GameStateMachine.IGameStateMachine<SpinResponse> stateMachine:
                    stateMachine.DoStop();
                    break;
            }
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// The reel game of a slot with one reel engine: on start it takes its environment and builds its game logic, the
    /// animations of the state machine's transitions for regular spins, auto spins, free spins and re-spins.
    /// </summary>
    public partial class BaseReelsGame : AbstractReelsGame
    {
        public BaseReelsGame(IGameConfig gameConfig)
        {
            GameConfig = gameConfig;
            GameLogic = new ReelsGameLogic(this);
        }

        public IGameConfig GameConfig { get; }

        public ReelsGameLogic GameLogic { get; }

        public ReelEngine ReelEngine => GameEnvironment?.ReelEngine;

        /// <summary>Raised when every reel has stopped.</summary>
        public event Action OnSlotStop;

        /// <summary>Raised when the game starts on a bonus game that was left unfinished (its recovery).</summary>
        public event Action BonusRecovery;

        /// <summary>Raised when a spin wins a bonus game.</summary>
        public event Action Bonus;

        public override void StartGame(GameEnvironment environment, StartGameResponse startGameResp)
        {
            CreateGame(environment);
        }

        protected virtual void CreateGame(GameEnvironment environment)
        {
            if (GameEnvironment?.ReelEngine != null)
            {
                GameEnvironment.ReelEngine.SlotsStoped -= RaiseSlotStop;
            }

            GameEnvironment = environment;
            if (environment.ReelEngine != null)
            {
                environment.ReelEngine.SlotsStoped += RaiseSlotStop;
            }

            SubscribeStateMachine(environment);
            CreateGameLogic();
        }

        protected virtual void CreateGameLogic()
        {
            CreateRegularSpinAnimation();
            CreateAutoSpinAnimation();
            CreateFreeSpinAnimation();
            CreateReSpinAnimation();
        }

        protected virtual void CreateRegularSpinAnimation()
        {
        }

        protected virtual void CreateAutoSpinAnimation()
        {
        }

        protected virtual void CreateFreeSpinAnimation()
        {
        }

        protected virtual void CreateReSpinAnimation()
        {
        }

        private void RaiseSlotStop() => OnSlotStop?.Invoke();

        public override void Dispose()
        {
            if (GameEnvironment?.ReelEngine != null)
            {
                GameEnvironment.ReelEngine.SlotsStoped -= RaiseSlotStop;
            }

            UnsubscribeStateMachine();
            base.Dispose();
        }
    }
}
