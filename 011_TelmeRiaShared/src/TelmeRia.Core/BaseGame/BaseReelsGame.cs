using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using ReSpins = TelmeRia.Core.EventArgs.ReSpins;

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
    public class BaseReelsGame : AbstractReelsGame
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

        /// <summary>Raised when the spin request goes out, and when its response is back.</summary>
        public event Action StartMakeRequest;
        public event Action EndMakeRequest;

        /// <summary>Raised when a spin has ended (the reels stopped, its win shown); the slot holds the awaiter while it runs its components.</summary>
        public event Action<Awaiter<bool>> EndSpin;

        public event Action<FreeSpins.Start> StartFreeSpins;
        public event Action<FreeSpins.Recovery> FreeSpinRecovery;
        public event Action<FreeSpins.End> EndFreeSpins;
        public event Action<FreeSpins.UpdateCount> OnUpdateFreeSpinCount;
        public event Action<ReSpins.Start> ReSpinStart;
        public event Action<ReSpins.Recovery> ReSpinRecovery;
        public event Action<ReSpins.Last> LastReSpin;
        public event Action<ReSpins.End> EndReSpin;

        /// <summary>The auto spins: each one's count left, and the count when they finished.</summary>
        public event Action<int> AutoSpin;
        public event Action<int> AutoSpinsFinished;

        /// <summary>Raised with a spin's win (and the free spins it gave) once the reels stopped.</summary>
        public event Action<long, double> OnUpdateBalance;

        public event Action OnScatterInResponse;
        public event Action OnFreeSpinInResponse;
        public event Action OnBonusInResponse;
        public event Action OnReSpinInResponse;

        /// <summary>Raised with the experience multiplier of the spin's response.</summary>
        public event Action<double> ExperienceMultiplierChanged;

        /// <summary>The free spins the player has (set when a feature outside the reels gives some).</summary>
        public int FreeSpinsCount { get; private set; }

        /// <summary>The most re-spins in a row that the game plays (the older reel games set it).</summary>
        protected int _maxReSpinsQuantity;

        /// <summary>The response of the spin before the current one, where the game keeps it.</summary>
        protected SpinResponse previousResponse;

        /// <summary>The bonus game being played, which the Bonus (BonusRecovery) state waits for: done on GoTo(NextProcess).</summary>
        private TaskCompletionSource<bool> _bonusPlayed;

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
            environment.GameLogic = GameLogic;
            if (environment.ReelEngine != null)
            {
                environment.ReelEngine.SlotsStoped += RaiseSlotStop;
            }

            CreateGameLogic();
            var stateMachine = environment.GetGameStateMachine<GameStateMachine.IGameStateMachine<SpinResponse>>();
            WaitForBonus(stateMachine?.Bonus, () => Bonus);
            WaitForBonus(stateMachine?.BonusRecovery, () => BonusRecovery);
        }

        /// <summary>
        /// The state, entered on a bonus response, raises the bonus event as its enter action, which a start bonus component
        /// takes to play the bonus game; where one does, the state waits (the response it posts on entering is held) until the
        /// component goes on with GoTo(NextProcess). The answer's bonus is then played (IsBonus false, as the state machine's start
        /// bonus components mark it as they resume), so the states after it take it as no bonus (EndOfRespins' EndRespinsToIdle).
        /// </summary>
        private void WaitForBonus(GameStateMachine.States.IResponseState<SpinResponse> state, Func<Action> bonus)
        {
            if (state != null)
            {
                state.StateEnterAction = new LazyTaskAction(() => PlayBonus(state.CurrentResponse, bonus()));
            }
        }

        private Task PlayBonus(SpinResponse response, Action bonus)
        {
            if (bonus == null || response == null || !response.IsBonus)
            {
                return Task.CompletedTask;
            }

            var played = _bonusPlayed = new TaskCompletionSource<bool>();
            bonus();
            return played.Task.ContinueWith(_ => response.IsBonus = false, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>The bonus game is over: the state that waits for it goes on.</summary>
        public void EndBonus() => _bonusPlayed?.TrySetResult(true);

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

        /// <summary>One spin of the auto spins.</summary>
        protected virtual void DoAutoSpin() => DoSpin();

        /// <summary>Whether the response starts the scatter game.</summary>
        protected virtual bool IsScatterGame(SpinResponse response) => response.IsScatter;

        /// <summary>The game starts in the scatter (mini) game of the given id.</summary>
        protected virtual void ScatterOnStartGame(int miniGameId) => OnScatterInResponse?.Invoke();

        public virtual void SetCountFreeSpins(int count)
        {
            FreeSpinsCount = count;
            OnUpdateFreeSpinCount?.Invoke(new FreeSpins.UpdateCount(count, count));
        }

        public virtual void Update(GameTime time)
        {
        }

        public override void Dispose()
        {
            if (GameEnvironment?.ReelEngine != null)
            {
                GameEnvironment.ReelEngine.SlotsStoped -= RaiseSlotStop;
            }

            base.Dispose();
        }
    }
}
